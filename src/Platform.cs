/*
 * A scrolling ledge: a 100x10 box at a given x and y, moved 5 px left per UpdatePos call, the same
 * speed as floor tiles so both scroll together.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Middle_School_Mayhem
{
    class Platform
    {
        //Member Vars
        Rectangle platformPos;
        Texture2D platformTexture;

        //Getters and Setters
        public Rectangle PlatformPos
        {
            get { return platformPos; }
            set { platformPos = value; }
        }

        public int PlatformPosX
        {
            get { return platformPos.X; }
            set { platformPos.X = value; }
        }
        
        public Texture2D PlatformTexture
        {
            get { return platformTexture; }
            set { platformTexture = value; }
        }

        public Platform(int x, int y)
        {
            // Only 10 px tall, unlike the 20 px floor tiles; its width of 100 matches one
            // level-file column.
            platformPos = new Rectangle(x, y, 100, 10);
        }

        //Helper Method
        public void UpdatePos()
        {
            //minus 5 for speed
            platformPos.X -= 5;
        }
    }
}
