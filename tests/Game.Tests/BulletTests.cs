/*
 * Fires one pooled bullet, read with its pool and index through Scene.Field, and follows it for a
 * second of frames. It checks that exactly one animation sprite shows at a time, each with its own
 * atlas row. It checks that the bullet halts a little past twice the camera height and stays
 * there. It checks that firing once per slot brings the index back to the same bullet.
 */
using UnityEngine;
using Xunit;

public class BulletTests
{
    [Fact]
    public void ShotFliesRightAnimatingItsFramesStopsPastTheViewAndItsSlotComesBack()
    {
        Scene.Build(1);
        Bullet.CreateBullets();
        Bullet[] pool = Scene.Field<Bullet[]>(typeof(Bullet), "bullet");
        int slot = Scene.Field<int>(typeof(Bullet), "current");
        Bullet shot = pool[slot];
        Sprite[] frames = Scene.Field<Sprite[]>(shot, "animationSprite");

        Bullet.Fire(Vector3.zero);
        for (int i = 0; i < 60; i++)
        {
            Scene.Frames(1);
            int shown = 0;
            for (int frame = 0; frame < frames.Length; frame++)
            {
                if (frames[frame].visible)
                {
                    shown++;
                    // The atlas stacks bullet_01 to bullet_08 from its top, each an eighth high.
                    Vector2 corner = frames[frame].GetComponent<MeshFilter>().mesh.uv[0];
                    // Frame 0 gives 0.875 and frame 7 gives 0; five decimals allow for float
                    // rounding.
                    Assert.Equal(1 - (frame + 1) / 8f, corner.y, 5);
                }
            }
            Assert.Equal(1, shown);
        }
        float end = shot.transform.position.x;
        Assert.InRange(end, 2 * Control.cameraHeight, 2 * Control.cameraHeight + 3);
        Scene.Frames(10);
        Assert.Equal(end, shot.transform.position.x);

        // The first Fire already used this slot, so the last of these pool.Length shots lands on
        // it again and the bullet restarts from x 0.
        for (int i = 0; i < pool.Length; i++)
        {
            Bullet.Fire(new Vector3(0, 1));
        }
        Assert.Equal(0, shot.transform.position.x);
        Scene.Frames(1);
        Assert.Equal(1, shot.transform.position.x, 3);
    }
}
