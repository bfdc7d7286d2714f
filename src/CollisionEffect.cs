/*
 * A short-lived hit effect: the constructor makes it visible at the collision point, and each
 * UpdateEffect call counts one tick until it hides itself.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Middle_School_Mayhem
{
    public class CollisionEffect
    {
        Texture2D effectImage;
        Vector2 effectPosition;
        bool isVisible;
        int onScreenTimer;
        
        //Getter and Setters
        public Texture2D EffectImage
        {
            get {return effectImage;}
            set { effectImage = value; }
        }
        public Vector2 EffectPosition
        {
            get { return effectPosition; }
            set { effectPosition = value; }
        }
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
        public int OnScreenTimer
        {
            get { return onScreenTimer; }
            set { onScreenTimer = value; }
        }

        
        //Constructor
        public CollisionEffect(Texture2D randomTexture, Vector2 collisionLocation)
        {
            effectImage = randomTexture;
            effectPosition = collisionLocation;
            isVisible = true;
            onScreenTimer = 0;
        }

        //Helper Methods
        public void UpdateEffect()
        {
            // The counter is bumped before the test, so the effect stays visible for 15 calls and
            // hides on the 16th. The counter keeps rising afterwards, and nothing here makes it
            // visible again.
            onScreenTimer++;
            if(onScreenTimer > 15)
            {
                isVisible = false;
            }
        }
    }
}
