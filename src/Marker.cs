/*
 * A MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class Marker : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
	}
}
