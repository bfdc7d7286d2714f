using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Middle_School_Mayhem
{
    /// <summary>
    /// This is the class for the Laser. This laser is the weapon you fire from the Mobile Unit. The prupose of this class is to
    /// handle the methods and properties realated to the laser. The laser needs to collider with enemies. The moving of the laser
    /// on the screen is handle in this class. 
    /// </summary>
    class Laser
    {
        //This are the fileds used in the Laser class.
        private Rectangle laserPosition;
        private bool laserIsVisible;
        private int timeOnScreen;

        //This is a property for the position of the laser.
        public Rectangle LaserPosition
        {
            get { return laserPosition; }
        }

        //This is a property for the visibility of the laser.
        public bool LaserVisible
        {
            get { return laserIsVisible; }
            set { laserIsVisible = value; }
        }

        //This is the constructor for the Laser class. Takes in the x and y values and sets the laser position. Sets the height and width.
        //Then sets the laser visibility to true and sets the time on screen to 0.
        public Laser(float xIn, float yIn)
        {
            // The float coordinates are cast to int, which cuts off the fraction, so the 10 by 10
            // hit box may sit up to one pixel from the spawn point.
            laserPosition.X = (int)xIn;
            laserPosition.Y = (int)yIn;
            laserPosition.Height = 10;
            laserPosition.Width = 10;
            laserIsVisible = true;
            timeOnScreen = 0;
        }

        /// <summary>
        /// This is the update for the laser. It adds to the time on screen and if it is greater than 15 then the laser is not visible.
        /// </summary>
        public void UpdateLaser()
        {
            // The counter goes up once per call, so with one call per frame the shot lasts 16
            // updates: it turns invisible on the update that takes timeOnScreen to 16.
            timeOnScreen++;

            if (timeOnScreen > 15)
            {
                laserIsVisible = false;
            }
        }
    }
}
