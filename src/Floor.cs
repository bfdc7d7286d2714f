/*
 * A ground tile that scrolls left: each instance is a 100x20 box with x given at creation, and
 * UpdatePos shifts it 5 px left per call.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Middle_School_Mayhem
{
    class Floor
    {
        //Member Vars
        Rectangle floorPos;
        Texture2D floorTexture;
        
        //Getters and Setters
        public Rectangle FloorPos
        {
            get { return floorPos; }
            set { floorPos = value; }
        }
     
        public int FloorPosX
        {
            get { return floorPos.X; }
            set { floorPos.X = value; }
        }

        public Texture2D FloorTexture
        {
            get { return floorTexture; }
            set { floorTexture = value; }
        }

        public Floor(int x)
        {
            // Every floor tile sits at y 460, so only x varies, and the tile's top edge is the
            // height the gym boss is snapped to when it lands.
            floorPos = new Rectangle(x, 460, 100, 20);
        }

        //Helper Methods
        public void UpdatePos()
        {
            //minus 5 for the speed
            floorPos.X -= 5;
        }
    }
}
