/*
 * A straight-moving projectile. The constructor plays the sound and puts a 10x10 box at an offset
 * from the shooter. It then aims the box at the reticle and pushes it 40 px along that line. Each
 * UpdateBullet call steps it 15 px in that fixed direction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;



namespace Middle_School_Mayhem
{
    class Bullet 
    { 
        public bool bulletVisible { get{ return bulletIsVisible;} set {bulletIsVisible = value;}}
        bool bulletIsVisible = true;
        Rectangle bulletPosition;
        Vector2 movementVector;
        Rectangle startingVector;

        public Bullet(Rectangle charpos, Vector2 reticlepos, SoundEffect pewpew, bool facingLeft)
        {
            
            pewpew.Play();
            //Sets bullet starting point relative to the character
            if (facingLeft == true)
            {
                startingVector.X = charpos.X + 14;
            }
            else
            {
                startingVector.X = charpos.X + 14;
            }
            startingVector.Y = charpos.Y + 33;
            startingVector.Height = 10;
            startingVector.Width = 10;

            // For example, a shooter at (100,200) gives a start of (114,233). A reticle at
            // (414,633) gives the offset (300,400), which normalizes to (0.6,0.8). The box then
            // starts at (138,265) and moves 9 and 12 px per update, because the products are
            // truncated to int. If the reticle is exactly on the start point, the vector stays
            // zero and the bullet never moves.
            movementVector.X = reticlepos.X - startingVector.X;
            movementVector.Y = reticlepos.Y - startingVector.Y;

            if (movementVector != Vector2.Zero)
            {
                movementVector.Normalize();
            }

            startingVector.X += (int)(movementVector.X * 40);
            startingVector.Y += (int)(movementVector.Y * 40);

            bulletPosition = startingVector;
        }

      

        public Rectangle GetBulletPos()
        {
            return bulletPosition;
        }

        public void UpdateBullet()
        {
            //Update bullet position with aim
            bulletPosition.X += (int)(movementVector.X * 15);
            bulletPosition.Y += (int)(movementVector.Y * 15);
        }
    }
}
