/*
 * Runs one player's physics, health and drawing. Each update, UpdatePlayer applies the vertical
 * velocity held in jump, then gravity. It also runs the invulnerability and knockback timers, then
 * calls FloorCheck and PlatformCheck, which put the player back on a surface and zero the
 * velocity. Input methods such as Jump, MoveLeft and PlayerIsHit only set fields that the next
 * UpdatePlayer reads. Drawing needs UpdateAnimation called first, because it copies the position
 * and facing that playerWalk and DrawGun then draw with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Middle_School_Mayhem
{
    class Player1
    {
        //Textures
        Texture2D playerSprite;

        //Vectors
        Rectangle playerPosition;
        /// <summary>
        /// hypotenuse and gunRadian persist between draws. When DrawGun computes no new angle, the
        /// gun keeps its last rotation.
        /// </summary>
        float hypotenuse;
        float gunRadian;

        //Booleans
        bool godModeOn = false;
        bool paused;
        bool playerAlive = true;
        bool playerHit = false;
        bool playerIdle = true;
        bool facingLeft = false;

        //Variables
        int invulnerableTimer = 0;
        /// <summary>
        /// jump is the vertical velocity in pixels per update, and negative values move up because
        /// screen Y grows downward. maxJump -16 with gravity 1 lifts the player 16+15+...+1 = 136
        /// pixels before it falls.
        /// </summary>
        int jump = 0;
        int gravity = 1;
        int maxJump = -16;
        int playerHealth = 12;
        int playerMovement = 5;
        int playerHeight = 80;
        int playerWidth = 40;
        /// <summary>
        /// playerXOffset is the gap between walk cells on the sheet. Frame n starts at source X
        /// n*(40+60), so 100, 200 or 300.
        /// </summary>
        int playerXOffset = 60;
        int playerY = 0;
        /// <summary>
        /// Milliseconds per walk frame; playerWalk overwrites it with its moveSpeed argument.
        /// </summary>
        double timePerFrame = 100; //float
        int numFrames = 3;
        int frame;
        int framesElapsed;
        /// <summary>
        /// Snapshot of the position taken in UpdateAnimation; playerWalk draws here, not at the
        /// live rectangle.
        /// </summary>
        Vector2 positionVector;
        /// <summary>
        /// Cleared only when the player lands, so the sideways push lasts the whole airborne arc.
        /// </summary>
        bool knockingBack;

        //Public booleans
        public bool jetPacking = false;
        public bool onGround = false;

        //Constants
        int knockBackSpeed = 2;



        public Texture2D PlayerTexture
        {
            get { return playerSprite; }
            set { playerSprite = value; }
        }
        public Rectangle PlayerPosition
        {
            get { return playerPosition; }
            set { playerPosition = value; }
        }
        public int PlayerPositionX
        {
            get { return playerPosition.X; }
            set { playerPosition.X = value; }
        }
        public int PlayerHealth
        {
            get { return playerHealth; }
            set { playerHealth = value; }
        }
        public int PlayerMovement
        {
            get { return playerMovement; }
        }
        public bool IsPlayerAlive
        {
            get { return playerAlive; }
            set { playerAlive = value; }
        }
        public bool Paused
        {
            get { return paused; }
            set { paused = value; }
        }

        /// <summary>
        /// Toggles god mode for player.
        /// </summary>
        public void ToggleGodMode()
        {
            if (godModeOn)
            {
                godModeOn = false;
            }
            else
            {
                godModeOn = true;
            }
        }

        public bool GetGodModeState
        {
            get { return godModeOn; }
        }

        /// <summary>
        /// Makes player jump and fly away from badness.
        /// </summary>
        public void Jump()
        {
            jump = maxJump;
            onGround = false;
        }

        /// <summary>
        /// Makes player move Right Yeah!
        /// </summary>
        public void MoveRight()
        {
            playerPosition.X += playerMovement;
        }

        /// <summary>
        /// Makes player move Left
        /// </summary>
        public void MoveLeft()
        {
            playerPosition.X -= playerMovement;
        }

        /// <summary>
        /// Takes away player health and hopes for the best
        /// </summary>
        /// <param name="damage">Self explanatory</param>
        public void PlayerIsHit(int damage)
        {
            // God mode blocks hits only; falling below the screen in UpdatePlayer still zeroes
            // health.
            if (godModeOn == false)
            {
                // playerHit stays true for 60 UpdatePlayer calls after a hit, and hits during that
                // window are dropped without damage.
                if (playerHit == true)
                {
                    return;
                }

                else
                {
                    playerHealth -= damage;

                    if (playerHealth <= 0)
                    {
                        playerAlive = false;
                    }

                    playerHit = true;
                    // Health left at 1 or below gives no knockback: 12 health minus 3 leaves 9 and
                    // knocks back, but 5 minus 4 leaves 1 and does not.
                    if (playerHealth > 1)
                    {
                        KnockBack();
                    }
                }
            }
        }


        public void KnockBack()
        {
            // -7 lifts the player 7+6+...+1 = 28 pixels. onGround is not cleared here, but the
            // next UpdatePlayer clears it because jump is nonzero, before its knockback step
            // checks it.
            jump = -7;
            knockingBack = true;
        }

        /// <summary>
        /// Makes player move right when screen is is scrolling
        /// </summary>
        public void ScrollPlayer()
        {
            // Same shift as MoveLeft, used while the view scrolls.
            playerPosition.X -= playerMovement;
        }

        /// <summary>
        /// Used to change player textures to match actions
        /// </summary>
        /// <param name="gameTime">Game Time, to change timing of animation</param>
        /// <param name="leftFace">Used to determine which way player is facing</param>
        /// <param name="isIdle">Change animation if player is idle</param>
        public void UpdateAnimation(GameTime gameTime, bool leftFace, bool isIdle)
        {
            // The frame follows total game time, not the number of calls. At 1250 ms and 100 ms
            // per frame, 12 frames have elapsed, 12 % 3 = 0, so frame is 1; frame always stays
            // between 1 and 3, since cell 0 is the idle pose.
            framesElapsed = (int)(gameTime.TotalGameTime.TotalMilliseconds / timePerFrame);
            frame = (framesElapsed % numFrames) + 1;
            playerIdle = isIdle;
            facingLeft = leftFace;
            positionVector.X = playerPosition.X;
            positionVector.Y = playerPosition.Y;
        }

        //Void Functions
        public void UpdatePlayer(List<Floor> floorlist, List<Platform> platformlist)
        {
            //Checks if player is still alive
            if (playerHealth > 0)
            {
                // Recomputed from health on every call, so a value written through IsPlayerAlive
                // lasts only until the next update.
                playerAlive = true;
            }

            else
            {
                playerAlive = false;
            }

            //Checks if player is on ground
            if (jump != 0)
            {
                onGround = false;
            }

            //Handles player invulnerability after hit
            if (playerHit == true)
            {
                invulnerableTimer++;

                if (invulnerableTimer == 60)
                {
                    invulnerableTimer = 0;
                    playerHit = false;
                }
            }

            //Handles player knockback
            if (knockingBack == true)
            {
                // Pushes left by knockBackSpeed each update whatever way the player faces.
                playerPosition.X -= knockBackSpeed;
                if (onGround == true)
                {
                    knockingBack = false;
                }
            }

            //If you die
            if (playerPosition.Y > (480 + playerHeight))
            {
                // The player dies once the rectangle's top passes 480 + 80 = 560.
                playerHealth = 0;
                playerAlive = false;
            }
            //PLAYER PHYSICS
            playerPosition.Y += jump; //Movement update
            // Position moves before gravity is added, so the first update after Jump rises the
            // full 16 pixels.
            jump = jump + gravity; //Gravitation update

            //If jetpack Online!
            if (jetPacking == true)
            {
                // While falling, adding 1 and then taking 2 makes the fall slow by 1 each update
                // and lifts 2 pixels: jump 5 becomes 6 and then 4. While rising or still, only the
                // position gains 3 pixels of lift.
                if (jump > 0)
                {
                    jump -= 2;
                    playerPosition.Y -= 2;
                }
                else if (jump <= 0)
                {
                    playerPosition.Y -= 3;
                }
            }

            // Floors are checked first. A floor landing sets jump to 0, so PlatformCheck then
            // skips every platform, since both checks act only while jump is positive.
            FloorCheck(floorlist);
            PlatformCheck(platformlist);
        }

        public void playerWalk(int moveSpeed, SpriteBatch spriteBatch)
        {
            // Stored as milliseconds per frame, it changes the frame the next UpdateAnimation
            // picks, not this draw.
            timePerFrame = moveSpeed;

            if (playerIdle)
            {
                // Idle draws the cell at source X 0, and the horizontal flip reuses the
                // right-facing art for facing left.
                if (facingLeft)
                {
                    //FLIPS AND REGULAR SPRITE
                    spriteBatch.Draw(playerSprite, positionVector, new Rectangle(0, playerY, playerWidth, playerHeight), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);
                }

                else
                {
                    spriteBatch.Draw(playerSprite, positionVector, new Rectangle(0, playerY, playerWidth, playerHeight), Color.White);
                }

            }
            else
            {
                if (facingLeft)
                {
                    //FLIPS and walking sprite
                    spriteBatch.Draw(playerSprite, positionVector, new Rectangle(frame * (playerWidth + playerXOffset), playerY, playerWidth, playerHeight), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0f);
                }

                else
                {
                    spriteBatch.Draw(playerSprite, positionVector, new Rectangle(frame * (playerWidth + playerXOffset), playerY, playerWidth, playerHeight), Color.White);
                }

            }
        }


        //http://www.ziggyware.com/readarticle.php?article_id=70 for rotation info
        public void DrawGun(int ygun, Vector2 reticlepos, SpriteBatch spriteBatch)
        {
            int height = 12; //height
            int width = 50; //width
            int xgun = 700; //xgun

            //Draw origin of the gun
            Vector2 origin = new Vector2(0, 0);

            //Vector 2 to be manipulated
            Vector2 directionVector;

            //Center of the gun
            Vector2 centerpoint;

            // The centre point, 20 right and 33 down from the rectangle's corner, is both the base
            // of the aim vector and the gun's pivot.
            centerpoint.X = playerPosition.X + 20; //+20
            centerpoint.Y = playerPosition.Y + 33; //+33

            directionVector.X = reticlepos.X - centerpoint.X;
            directionVector.Y = reticlepos.Y - centerpoint.Y;

            //Keeps a zero vector from being normalized
            if (directionVector != Vector2.Zero)
            {
                directionVector.Normalize(); //Re-Normalized as a vector
            }



            // While paused the angle is not recomputed. A reticle exactly level with the centre,
            // or straight above or below it, matches no branch and also keeps the old angle.
            if (paused == false)
            {
                //http://www.wyzant.com/help/math/geometry/solids/coordinates
                if (reticlepos.X > centerpoint.X && reticlepos.Y > centerpoint.Y)
                {
                    //Pow was to 2
                    directionVector.X = (float)Math.Pow(directionVector.X, 2.0);
                    directionVector.Y = (float)Math.Pow(directionVector.Y, 2.0);
                    // After normalizing, the squared components sum to about 1, so hypotenuse is
                    // about 1 here. The angle takes the square root of the squared component back.
                    hypotenuse = (float)Math.Sqrt((directionVector.X + directionVector.Y));
                    // Reticle right and below gives a positive, clockwise angle. For example,
                    // offset (30, 40) normalises to (0.6, 0.8) and squares to 0.36 and 0.64, so
                    // the result is asin(0.8), about 0.93 rad.
                    gunRadian = (float)Math.Asin(Math.Sqrt(directionVector.Y) / (hypotenuse));
                }

                else if (reticlepos.X > centerpoint.X && reticlepos.Y < centerpoint.Y)
                {
                    directionVector.X = (float)Math.Pow(directionVector.X, 2.0);
                    directionVector.Y = (float)Math.Pow(directionVector.Y, 2.0);
                    hypotenuse = (float)Math.Sqrt((directionVector.X + directionVector.Y));
                    // Right and above: the negated sine gives an angle between -pi/2 and 0.
                    gunRadian = (float)Math.Asin(Math.Sqrt(directionVector.Y) * -1 / hypotenuse);
                }

                else if (reticlepos.X < centerpoint.X && reticlepos.Y > centerpoint.Y)
                {
                    directionVector.X = (float)Math.Pow(directionVector.X, 2.0);
                    directionVector.Y = (float)Math.Pow(directionVector.Y, 2.0);
                    hypotenuse = (float)Math.Sqrt((directionVector.X + directionVector.Y));
                    // Left and below: acos of -|x| gives pi minus the x angle, between pi/2 and
                    // pi.
                    gunRadian = (float)Math.Acos(Math.Sqrt(directionVector.X) / (hypotenuse * -1));
                }

                else if (reticlepos.X < centerpoint.X && reticlepos.Y < centerpoint.Y)
                {
                    directionVector.X = (float)Math.Pow(directionVector.X, 2.0);
                    directionVector.Y = (float)Math.Pow(directionVector.Y, 2.0);
                    hypotenuse = (float)Math.Sqrt((directionVector.X + directionVector.Y));
                    gunRadian = (float)Math.Asin(Math.Sqrt(directionVector.Y) / hypotenuse);
                    // Left and above: asin of |y| plus pi falls between pi and 3pi/2.
                    gunRadian += MathHelper.Pi;
                }
            }

            //Draws gun from an offset on each side
            if (facingLeft)
            {
                // Facing left, the vertical flip keeps the gun from drawing upside down once it is
                // turned toward the left, and the origin moves to the cell's bottom-left.
                origin = new Vector2(0, height);
                spriteBatch.Draw(playerSprite, centerpoint, new Rectangle(xgun, ygun, width, height), Color.White, gunRadian, origin, 1f, SpriteEffects.FlipVertically, 0f);
            }

            else
            {
                // Facing right, the gun turns about the top-left of its 50x12 cell, taken from x
                // 700 on the player's sheet at row ygun.
                spriteBatch.Draw(playerSprite, centerpoint, new Rectangle(xgun, ygun, width, height), Color.White, gunRadian, origin, 1f, SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// Checks if player is on the ground
        /// </summary>
        /// <param name="floorlist">Takes the floor as an arguement</param>
        public void FloorCheck(List<Floor> floorlist)
        {
            foreach (Floor flr in floorlist)
            {
                // Acts only while falling, so rising up through a floor never snaps the player
                // onto it.
                if (jump > 0)
                {
                    // Requiring Y + 60 above the floor top means the upper part of the player is
                    // still over the floor, so only an entry from above lands, not a floor met
                    // from the side.
                    if (flr.FloorPos.Intersects(playerPosition) == true && (playerPosition.Y + 60) < flr.FloorPos.Top && (playerPosition.X + playerPosition.Width) > flr.FloorPos.Left && playerPosition.X < flr.FloorPos.Right)
                    {
                        // Snaps the bottom onto the floor top. Rectangle.Intersects needs real
                        // overlap, so a player resting exactly there alternates: one update with
                        // jump 1 and no overlap, then one sinking 1 pixel and being snapped back.
                        playerPosition.Y = flr.FloorPos.Y - playerPosition.Height;
                        jump = 0;
                        onGround = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checks to see if player is on a platform
        /// </summary>
        /// <param name="platformlist">Because it takes a list of platforms as an arguement</param>
        public void PlatformCheck(List<Platform> platformlist)
        {
            foreach (Platform platform in platformlist)
            {
                if (jump > 0)
                {
                    if (platform.PlatformPos.Intersects(playerPosition) == true && (playerPosition.Y + 60) < platform.PlatformPos.Top && (playerPosition.X + playerPosition.Width) > platform.PlatformPos.Left && playerPosition.X < platform.PlatformPos.Right)
                    {
                        // Unlike floors, the player is raised gravity pixels at a time until there
                        // is no overlap. The loop ends only while gravity stays positive.
                        while (platform.PlatformPos.Intersects(playerPosition))
                        {
                            playerPosition.Y -= gravity;
                        }
                        jump = 0;
                        onGround = true;
                    }                    
                }
            }
        }
    }
}
