/*
 * Keeps a pool of 200 reusable bullets that fly in a straight line with an eight-frame looping
 * animation until they leave the view. CreateBullets must run first, because it loads the atlas
 * that each bullet's Awake reads while AddComponent is building it. Fire only rearms the next
 * pooled slot, and each bullet's Update moves and animates it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    const int BULLET_BUFFER = 200;
    const float ANIMATION_TIME = 0.04f;
    
    /// <summary>
    /// Ring of pooled bullets, and current is the next slot that Fire will reuse.
    /// </summary>
    static Bullet[] bullet;
    static TexturePacker texture;
    Sprite[] animationSprite = new Sprite[8];
    
    Vector3 velocity = Vector3.left;
    float animationTime = 0;
    int frame = 0;
    bool activeBullet = false;
    static int current = 0;
    
    public static void CreateBullets()
    {
        texture = new TexturePacker("Textures/objects", "Textures/objects_atlas");
        
        bullet = new Bullet[BULLET_BUFFER];
        GameObject bulletBuffer = new GameObject();
        bulletBuffer.transform.position = Vector3.zero;
        bulletBuffer.name = "Buffer";
        for (int i=0; i<bullet.Length; i++) 
        {
            GameObject bulletObject = new GameObject();
            bulletObject.name = "bullet";
            bulletObject.transform.parent = bulletBuffer.transform;
            // Idle bullets are parked 50 units up inside the Buffer object until they are fired.
            bulletObject.transform.localPosition = new Vector3(0, 50);
            bullet[i] = bulletObject.AddComponent<Bullet>();
        }
    }
    
    public static void Fire(Vector3 position)
    {
        bullet[current].transform.position = position;
        bullet[current].velocity = Vector3.right * 60;
        bullet[current].activeBullet = true;
        current++;
        // Wraps back to slot 0, so the 201st shot reuses the first bullet even if it is still
        // flying.
        if (current >= bullet.Length) 
        {
            current = 0; 
        }
    }
    
    void Awake()
    {
        for (int i=0; i<animationSprite.Length; i++)
        {
            animationSprite[i] = Sprite.Create(this.transform, new Vector2(3, 0.425f), texture.SpriteByName("bullet_0" + (i+1).ToString()));
            animationSprite[i].visible = false;
        }
        // Integer Random.Range excludes its maximum, so the starting frame is 0 to 6.
        frame = Random.Range(0, 7);
    }
    
	// Update is called once per frame
    void Update() 
    {
        if (activeBullet)
        {
            Vector3 currentPossition = transform.localPosition;
            transform.localPosition = currentPossition + velocity * Time.deltaTime;
            // Tests the position from before this frame's step; a bullet is retired outside twice
            // cameraHeight in x or cameraHeight in y, and then it simply stops where it is.
            if (currentPossition.x < -Control.cameraHeight*2)
            {
                activeBullet = false;
            }
            if (currentPossition.x > Control.cameraHeight*2)
            {
                activeBullet = false;
            }
            if (currentPossition.y < -Control.cameraHeight)
            {
                activeBullet = false;
            }
            if (currentPossition.y > Control.cameraHeight)
            {
                activeBullet = false;
            }
            animationTime -=  Time.deltaTime;
            if (animationTime <= 0)
            {
                animationTime = ANIMATION_TIME;
                animationSprite[frame].visible = false;
                // Frames run backwards, from 7 down to 0 and then back to 7; starting from frame
                // 3, the first tick shows frame 2.
                frame--;
                if (frame < 0) frame = 7;
                animationSprite[frame].visible = true;
            }
        }
    }
}
