/*
 * A railgun with a cooldown. When allowed, FireRail plays the sound, blocks further shots and
 * appends a straight line of 800 Laser objects from near the shooter toward the mouse. UpdateRail
 * updates every stored laser on each call and counts the cooldown back to readiness. The list is
 * only ever appended to here, so each shot adds 800 entries to RailsLasers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Middle_School_Mayhem
{
    class Rail
    {
        //Member Vars
        Rectangle railgunShot;
        Texture2D railgunRail;
        Vector2 railMovement;
        List<Laser> railLaser = new List<Laser>();
        bool canFireRail;
        int fireDelay;
        int fireDuration;

        //Getters and Setters
        public Rectangle RailgunShot
        {
            get { return railgunShot; }
            set { railgunShot = value; }
        }

        public Texture2D RailgunRail
        {
            get { return railgunRail; }
            set { railgunRail = value; }
        }

        public List<Laser> RailsLasers
        {
            get { return railLaser; }
        }

        public bool CanFireRail
        {
            get { return canFireRail; }
            set { canFireRail = value; }
        }

        public int FireDelay
        {
            get { return fireDelay; }
            set { fireDelay = value; }
        }

        //Constructor
        public Rail()
        {
            canFireRail = true;
            fireDuration = 0;
            fireDelay = 0;
        }

        //Helper Methods
        public void UpdateRail()
        {
           //Updates railgun lasers once fired
            for (int i = 0; i < railLaser.Count; i++)
            {
                railLaser[i].UpdateLaser();
            }

            // After a shot, fireDelay rises by one per call; on the 900th call the rail is ready
            // again and the counter resets.
            if(canFireRail == false)
            {
                fireDelay++;
                if(fireDelay >= 900)
                {
                    canFireRail = true;
                    fireDelay = 0;
                }
            }
        }


        public void FireRail(Rectangle charpos, Vector2 mousepos, SoundEffect railgunSound, bool facingLeft)
        {
            
            // A call while on cooldown does nothing, not even the sound.
            if (canFireRail == true)
            {
                railgunSound.Play();
                //Starting position and bool to delay shots

                //sets position 
                canFireRail = false;
                Vector2 startingPos;
                if (facingLeft == true)
                {
                    startingPos.X = charpos.X+13;
                }
                else
                {
                    startingPos.X = charpos.X + 13;
                }
                startingPos.Y = charpos.Y + 35;


                // As with bullets, the direction is normalized and the start is pushed 40 px along
                // it. If the mouse is exactly at the start point, the direction stays zero and all
                // 800 lasers are created at the same spot.
                railMovement.X = mousepos.X - startingPos.X;
                railMovement.Y = mousepos.Y - startingPos.Y;

                if (railMovement != Vector2.Zero)
                {
                    railMovement.Normalize();
                }

                startingPos.X += (int)(railMovement.X * 40);
                startingPos.Y += (int)(railMovement.Y * 40);

                railLaser.Add(new Laser(startingPos.X, startingPos.Y));
                //Adds individual lasers forming rail
                for (int j = 1; j < 800; j++)
                {

                    //theta x = p1 x + t(p2 x - p1 x)
                    //theta y = p1y + t(p2 y - p1 y)

                    float x = (railMovement.X * (j * 3)) + startingPos.X;
                    // Lasers are spaced 3 px apart along the unit direction, so j from 1 to 799
                    // reaches 2397 px past the first one. For example, direction (1,0) from
                    // (150,235) gives x values 153, 156, up to 2547.
                    float y = (railMovement.Y * (j * 3)) + startingPos.Y;

                    railLaser.Add(new Laser(x, y));

                }
            }
        }
    }
}
