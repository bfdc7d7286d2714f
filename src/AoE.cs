using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Middle_School_Mayhem
{
    /// <summary>
    /// This is the class for the AoE. This is weapon the player can use to detonate a bomb to clear the screen. The prupose of this
    /// class is to  handle the methods and properties realated to the AoE. The AoE needs to collider with enemies. 
    /// </summary>
    class AoE
    {
        //These are the fields used in the AoE class.
        private Rectangle aoEBlastRadius;
        private Texture2D aoEBlast;
        private bool aoEActive;
        private bool aoECanDetonate;
        private int aoECooldown;

        //This is the properties for the AoE blast.
        public Texture2D AoEBlast
        {
            get { return aoEBlast; }
            set { aoEBlast = value; }
        }

        //This is the properties for the AoE being active and to check if it is active or not.
        public bool AoEActive
        {
            get { return aoEActive; }
        }

        //This is the properties for the AoE blast rectangle.
        public Rectangle AoEBlastRadius
        {
            get { return aoEBlastRadius; }
        }

        //This is the properties for detonating the AoE.
        public bool CanDetonate
        {
            get { return aoECanDetonate; }
            set { aoECanDetonate = value; }
        }

        //This is the properties for the AoE cooldown.
        public int CoolDownTimer
        {
            get { return aoECooldown; }
            set { aoECooldown = value; }
        }

        //This is the constructor for the AoE class. Sets active to false, cooldown to o and sets detonate to true.
        public AoE()
        {
            aoEActive = false;
            aoECooldown = 0;
            aoECanDetonate = true;
        }

        /// <summary>
        /// This is the method for detonating. Plays the sound of the explosion and then sets active to true and detonate to false. It also
        /// set the size of the rectangle matching the explosion.
        /// </summary>
        /// <param name="bombBlast">This is the sound for the explosion</param>
        public void DetonateAoE(SoundEffect bombBlast)
        {
            // The sound plays on every call, because nothing here checks CanDetonate; the caller
            // has to check it first.
            bombBlast.Play();
            aoEActive = true;
            aoECanDetonate = false;
            // The blast always starts as a 20 by 20 box at 400,240 in screen space, whatever the
            // player's position.
            aoEBlastRadius.X = 400;
            aoEBlastRadius.Y = 240;
            aoEBlastRadius.Width = 20;
            aoEBlastRadius.Height = 20;
        }

        /// <summary>
        /// This is the update for the AoE. This updates the rectangle and cooldown.
        /// </summary>
        public void UpdateAoE()
        {
            if (aoEActive)
            {
                // Inflate(10, 10) adds 20 to the width on each update, so the width goes 20, 40,
                // ... 900 and the blast stays active for 44 updates.
                GrowAoE();
                if (aoEBlastRadius.Width >= 900)
                {
                    aoEActive = false;
                }
            }

            // The cooldown only counts once the blast has finished and detonation is locked. At
            // 3600 updates it unlocks and resets to 0, which is a minute at 60 updates per second.
            if ((!aoEActive) && (!aoECanDetonate))
            {
                aoECooldown++;
                if ((aoECooldown >= 3600) && (!aoECanDetonate))
                {
                    aoECanDetonate = true;
                    aoECooldown = 0;
                }
            }
        }

        /// <summary>
        /// This is the method for making the onscreen AoE animation expand.
        /// </summary>
        public void GrowAoE()
        {
            aoEBlastRadius.Inflate(10, 10);
        }
    }
}
