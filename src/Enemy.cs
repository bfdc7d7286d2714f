using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Middle_School_Mayhem
{
    /// <summary>
    /// This is the class for the Enemy. This calss handles the enemies on the screen. This handles there attack properties and flee
    /// properties. It handles his health and his position, dis and laser. 
    /// </summary>
    class Enemy
    {
        //These are the fileds for the properties above are used for.
        private Texture2D enemySprite;
        private Rectangle enemyPosition;
        private Rectangle enemyStartPos;
        private Texture2D enemyBulletTexture;
        private Rectangle enemyBulletPosition;
        private Vector2 enemyVector;
        private int frame;
        private int framesElapsed;
        private int enemyHealth;
        private int enemyDis;
        public float delay;
        public bool enemyAttacking;
        private bool enemyDead;
        public bool hitRight;
        public bool enemySwoop;
        public bool moveUp;
        public bool moveLeft;
        private bool onScreen;
        private bool onGround;
        public int jump;

        //This is the property like for the enemys sprite.
        public Texture2D EnemyTexture
        {
            get { return enemySprite; }
            set { enemySprite = value; }
        }

        //This is the property to set and get the enemy position.
        public Rectangle EnemyPosition
        {
            get { return enemyPosition; }
            set { enemyPosition = value; }
        }

        //This is the property like for the enemys start position.
        public Rectangle EnemyStartPosition
        {
            get { return enemyStartPos; }
            set { enemyStartPos = value; }
        }

        //This is the property to set and get the enemy position x.
        public int EnemyPositionX
        {
            get { return enemyPosition.X; }
            set { enemyPosition.X = value; }
        }

        //This is the property to set and get the enemy start position x.
        public int EnemyStartPosX
        {
            get { return enemyStartPos.X; }
            set { enemyStartPos.X = value; }
        }

        //This is the property like for the enemys bullet sprite.
        public Texture2D EnemyBulletTexture
        {
            get { return enemyBulletTexture; }
            set { enemyBulletTexture = value; }
        }

        //This is the property to set and get the enemy bullet position.
        public Rectangle EnemyBulletPosition
        {
            get { return enemyBulletPosition; }
            set { enemyBulletPosition = value; }
        }

        //This is the property to set and get the enemy bullet position x.
        public int EnemyBulletPositionX
        {
            get { return enemyBulletPosition.X; }
            set { enemyBulletPosition.X = value; }
        }

        //This is the property to set and get the enemy Health.
        public int EnemyHealth
        {
            get { return enemyHealth; }
            set { enemyHealth = value; }
        }

        //This is the property to set and get the enemy death.
        public bool EnemyDead
        {
            get { return enemyDead; }
            set { enemyDead = value; }
        }

        //This is the property to set and get the enemy change screen.
        public bool OnScreen
        {
            get { return onScreen; }
            set { onScreen = value; }
        }

        //These are the fields for the sprites animation.
        private double timePerFrame = 100;
        private int numFrames = 3;
        private int enemyHeight = 0;
        private int enemyWidth = 0;
        private int enemyXOffset = 0;
        private int enemyY = 0;
        private int shiftX = 0;

        //These are the bools for direction and if enemy is idle.
        private bool idleEnemy = false;
        private bool enemyFacingLeft = true;

        //These are the fields for the attack animation and the speed the enemy can move.
        public bool attackingEnemy = false;
        public int enemySpeed = 5;
        private int enemySightDis = 100;
        public bool enemyFired = false;

        //These are the fields for moving the enemey
        public bool moveDown = true;
        public bool moveRight = true;

        //These is the field need when going down from a platform.
        private int gravity = 1;

        //This is the constructor for the Enemy. Takes in a starting position and the health. Sets the health and start position.
        public Enemy(Rectangle startingPosition, int health)
        {
            enemyStartPos = startingPosition;
            enemyPosition = startingPosition;
            enemyHealth = health;
        }

        //This is the floor check for the enemy. This handles the collision from the floor.
        public void FloorCheck(List<Floor> floorlist)
        {
            // A landing only counts while jump is positive, meaning the enemy is falling; an enemy
            // moving upward passes through floors.
            foreach(Floor floors in floorlist)
            {
                if(jump > 0)
                {
                    if(floors.FloorPos.Intersects(enemyPosition))
                    {
                        // The enemy is snapped so its bottom edge sits on the floor's top edge,
                        // and the fall speed is reset.
                        enemyPosition.Y = floors.FloorPos.Y - enemyPosition.Height;
                        jump = 0;
                        onGround = true;
                    }
                }
            }
        }

        //This is the platform check for the enmey. This handles the collision from the platforms.
        public void PlatformCheck(List<Platform> platformlist)
        {
            foreach(Platform platforms in platformlist)
            {
                if(jump > 0)
                {
                    // The enemy is pushed up one gravity step at a time until it no longer
                    // overlaps the platform; with a gravity of 0 this loop would never end.
                    while(platforms.PlatformPos.Intersects(enemyPosition))
                    {
                        enemyPosition.Y -= gravity;
                        jump = 0;
                        onGround = true;
                    }
                }
            }
        }

        //This is the method for the bat. Gets the dis from the player to the enemey. If enemy's health is less than 0 enemy dies.
        //Then the method gets on and off the screen. Then checks to see if the enemy is attacking or not. If it is then run the attack if not
        //run the wander.
        public void Bat(Rectangle playerPosition, GameTime gameTime)
        {
            // A positive distance means the enemy is to the right of the player.
            enemyDis = enemyPosition.X - playerPosition.X;

            if (enemyHealth <= 0)
            {
                enemyDead = true;
            }

            // The enemy counts as on screen only for X in the range -250 to 850; it is updated
            // only while in that range.
            if ((enemyPosition.X > 850) || (enemyPosition.X < -250))
            {
                onScreen = false;
            }
            else
            {
                onScreen = true;
                idleEnemy = false;
            }

            if (enemyPosition.X < -250)
            {
                enemyDead = true;
            }

            if ((!enemyDead) && (onScreen))
            {
                // Once set, enemyAttacking is never cleared in this method, so the bat keeps
                // attacking after the player moves away.
                if(enemyDis <= enemySightDis * 2)
                {
                    enemyAttacking = true;
                }

                if(enemyAttacking)
                {
                    BatAttack(playerPosition, gameTime);
                }
                else
                {
                    BatWander();
                }
            }

            // The draw vector is copied from the rectangle every call, even when the enemy is dead
            // or off screen, so drawing always uses the latest position.
            enemyVector.X = enemyPosition.X;
            enemyVector.Y = enemyPosition.Y;
        }

        //This is the method for the hazard. Gets on and off the screen. If health is less than or 0 then enemy is dead.
        public void Hazard()
        {
            if ((enemyPosition.X > 850) || (enemyPosition.X < -100))
            {
                onScreen = false;
            }
            else
            {
                onScreen = true;
            }

            if((enemyPosition.X < -100) || (enemyHealth <= 0))
            {
                enemyDead = true;
            }

            if((onScreen) && (!enemyDead))
            {
                if(!enemyFired)
                {
                    // The shot starts 40 to the right of the enemy and 20 above it, then rises 10
                    // per update; once it passes Y = -20 it respawns.
                    enemyBulletPosition.X = enemyPosition.X + 40;
                    enemyBulletPosition.Y = enemyPosition.Y - 20;
                    enemyFired = true;
                }
                else
                {
                    enemyBulletPosition.Y -= 10;

                    if(enemyBulletPosition.Y < -20)
                    {
                        enemyBulletPosition.Y = enemyPosition.Y - 20;
                        enemyBulletPosition.X = enemyPosition.X + 40;
                        enemyFired = false;
                    }
                }
            }

            enemyVector.X = enemyPosition.X;
            enemyVector.Y = enemyPosition.Y;
        }

        //This is the method for the Tank. First gets the distance from the enemy and player. Then if health is less than 0 the enemy
        //is dead. Then gets the position of the enemy and if he is on or off the screen. Then checks to the enemy is on the screen and/or death
        //then checks is attacking the player and run the attack. Then also chekcks if player is fleeing and runs the run away. Other while being
        //grvity is applied to the tank.
        public void Tank(Rectangle playerPosition, GameTime gameTime, List<Floor> floorlist, List<Platform> platformlist)
        {
            enemyDis = enemyPosition.X - playerPosition.X;

            if (enemyHealth <= 0)
            {
                enemyDead = true;
            }

            if ((enemyPosition.X > 850) || (enemyPosition.X < -100))
            {
                onScreen = false;
            }
            else
            {
                onScreen = true;
                idleEnemy = false;
            }

            if ((enemyPosition.X < -100) || (enemyPosition.Y > 480))
            {
                enemyDead = true;
            }

            if ((!enemyDead) && (onScreen))
            {
                // The tank starts attacking within 300 pixels, counted only when the player is to
                // its left or overlapping, since the distance can be negative.
                if (enemyDis <= enemySightDis * 3)
                {
                    enemyAttacking = true;
                }

                if (enemyAttacking)
                {
                    TankAttack(playerPosition, gameTime);
                    attackingEnemy = true;
                }

                // If the player gets past the tank to the right, fleeing overrides the attack in
                // the same update and clears both attack flags.
                if (playerPosition.X > enemyPosition.X)
                {
                    TankFlee();
                    enemyAttacking = false;
                    attackingEnemy = false;
                }

                // Gravity raises the fall speed by 1 per update, and the floor and platform checks
                // then correct any overlap this move causes.
                enemyPosition.Y += jump;
                jump += gravity;
                FloorCheck(floorlist);
                PlatformCheck(platformlist);
            }

            enemyVector.X = enemyPosition.X;
            enemyVector.Y = enemyPosition.Y;
        }

        /// <summary>
        /// This is the method for the basket ball enemey. This chekes the health and if it is 0 then the enemy is dead. Then is checks 
        /// to see if the enemy is on or off the screen. If the enemy is on the screen and not dead then it will run a check for where the enemy is
        /// facing and makes it stay in that direction. Then once it hits a certain point to the left or right it will flip direction. All the 
        /// gravity is applied in this method as well for the enemey as well.
        /// </summary>
        public void Basketball(List<Floor> floorlist, List<Platform> platformlist)
        {
            if (enemyHealth <= 0)
            {
                enemyDead = true;
            }

            if ((enemyPosition.X > 1200) || (enemyPosition.X < -400))
            {
                onScreen = false;
            }
            else
            {
                onScreen = true;
            }

            if (enemyPosition.X < -400)
            {
                enemyDead = true;
            }

            if ((!enemyDead) && (onScreen))
            {
                if (moveLeft)
                {
                    enemyFacingLeft = true;
                    enemyPosition.X -= enemySpeed;

                    // The ball turns back once it has gone 400 right, one step past it at speeds that
                    // do not divide 400, and the same number of steps brings it back to its start.
                    if (enemyStartPos.X - enemyPosition.X == 0)
                    {
                        moveLeft = false;
                        moveRight = true;
                    }
                }

                if (moveRight)
                {
                    enemyFacingLeft = false;
                    enemyPosition.X += enemySpeed;

                    if (enemyPosition.X - enemyStartPos.X >= 400)
                    {
                        moveLeft = true;
                        moveRight = false;
                    }
                }

                // A nonzero vertical speed means the ball is in the air; once it lands, it bounces
                // again straight away at -10.
                if (jump != 0)
                {
                    onGround = false;
                }

                if (onGround)
                {
                    jump = -10;
                    onGround = false;
                }

                enemyPosition.Y += jump;
                jump += gravity;
                FloorCheck(floorlist);
                PlatformCheck(platformlist);
            }

            enemyVector.X = enemyPosition.X;
            enemyVector.Y = enemyPosition.Y;
        }

        /// <summary>
        /// This is the method for the football player enemy. This chekes the health and if it is 0 then the enemy is dead. Then is checks 
        /// to see if the enemy is on or off the screen. If the enemy is on the screen and not dead then it will run a and set the enemy just
        /// facing left twice as fast to make it charge at the player. All the gravity is applied in this method as well for the enemey as 
        /// well.
        /// </summary>
        public void Footballer(List<Floor> floorlist, List<Platform> platformlist)
        {
            if (enemyHealth <= 0)
            {
                enemyDead = true;
            }

            if ((enemyPosition.X > 800) || (enemyPosition.X < -50))
            {
                onScreen = false;
            }
            else
            {
                onScreen = true;
            }

            // The -50 check already covers everything below -100, so the footballer dies as soon
            // as it passes -50.
            if (enemyPosition.X < -100)
            {
                enemyDead = true;
            }

            if (enemyPosition.X < -50)
            {
                enemyDead = true;
            }

            if((!enemyDead) && (onScreen))
            {
                // The footballer moves left at twice enemySpeed, 10 pixels per update by default,
                // and never turns around.
                enemyPosition.X -= (enemySpeed * 2);
                enemyPosition.Y += jump;
                jump += gravity;
                FloorCheck(floorlist);
                PlatformCheck(platformlist);
            }

            enemyVector.X = enemyPosition.X;
            enemyVector.Y = enemyPosition.Y;
        }

        /// <summary>
        /// This is the method for the bat enemy attach. This method checks to see if the bat will preform the swoop attack. If the conditions are
        /// meet it will preform attack. Then the the method checks to see if the delay on the swoop is 0 or no. If it is not 0 then it will start
        /// to decrement from the delay until it reaches 0. If the the delay is 0 then the the bat will go back to its normal attack. Then if hte 
        /// swoop is true and it hit the player to the right or left it will swat them away.
        /// </summary>
        public void BatAttack(Rectangle playerPosition, GameTime gameTime)
        {
            enemyDis = enemyPosition.X - playerPosition.X;

            // The swoop ends once the bat is 250 above the player or above Y = -100. It starts
            // once the bat reaches Y = 380 or comes within 20 below the player's top.
            if((enemyPosition.Y <= (playerPosition.Y - 250)) || (enemyPosition.Y <= -100))
            {
                enemySwoop = false;
            }
            else if((enemyPosition.Y >= 380) || (enemyPosition.Y >= (playerPosition.Y + 20)))
            {
                enemySwoop = true;
                attackingEnemy = false;

                if(enemyPosition.X < playerPosition.X)
                {
                    hitRight = false;
                }
                else
                {
                    hitRight = true;
                }
            }

            if ((!enemySwoop) && (delay > 0))
            {
                // The delay counts down in real seconds and is clamped at exactly 0, because the
                // dive branch below tests for equality with 0.
                delay -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                if(delay < 0)
                {
                    delay = 0;
                }
            }

            if ((!enemySwoop) && (delay == 0))
            {
                attackingEnemy = true;

                // When the X values are equal, both branches run, so the moves cancel out and the
                // bat faces right.
                if (enemyPosition.X >= playerPosition.X)
                {
                    enemyPosition.X -= enemySpeed;
                    enemyFacingLeft = true;
                }

                if (enemyPosition.X <= playerPosition.X)
                {
                    enemyPosition.X += enemySpeed;
                    enemyFacingLeft = false;
                }

                // The dive drops the bat 10 pixels per update, which is twice enemySpeed.
                enemyPosition.Y += enemySpeed * 2;
            }
            else if(!enemySwoop)
            {
                if ((enemyDis > 150) || (enemyDis < -150))
                {
                    if (enemyPosition.X >= playerPosition.X)
                    {
                        enemyPosition.X -= 2;
                        enemyFacingLeft = true;
                    }

                    if (enemyPosition.X <= playerPosition.X)
                    {
                        enemyPosition.X += 2;
                        enemyFacingLeft = false;
                    }
                }
            }

            if(enemySwoop)
            {
                // Each swoop update resets the delay to 1 second, so the next dive starts a second
                // after the swoop ends.
                delay = 1;

                if(!hitRight)
                {
                    // The bat moves sideways 2 pixels (enemySpeed - 3) away from the side it hit,
                    // while climbing 5.
                    enemyPosition.X += (enemySpeed - 3);
                    enemyFacingLeft = false;
                    enemyPosition.Y -= enemySpeed;
                }
                else
                {
                    enemyPosition.X -= (enemySpeed - 3);
                    enemyFacingLeft = true;
                    enemyPosition.Y -= enemySpeed;
                }
            }
        }

        /// <summary>
        /// This is the method for the bat enemy wander. This method will get the bat on the left and right side of the screen then their is a check
        /// to make sure the enemy is not going off the screen. It also check to make sure that the enemy is facing the correct way when going on the 
        /// screen as well going off the screen to the left and right.
        /// </summary>
        public void BatWander()
        {
            if(moveDown)
            {
                enemyPosition.Y += enemySpeed;
          
                // The bat's vertical patrol runs from its start Y down to 100 below it, and the
                // horizontal patrol runs 300 to the right. The bat rises once it has gone 100 down,
                // so it comes back up to its start Y in as many steps at any enemySpeed.
                if(enemyPosition.Y - enemyStartPos.Y >= 100)
                {
                    moveDown = false;
                    moveUp = true;
                }
            }

            if(moveUp)
            {
                enemyPosition.Y -= enemySpeed;
         
                if(enemyPosition.Y == enemyStartPos.Y)
                {
                    moveDown = true;
                    moveUp = false;
                }
            }

            if(moveLeft)
            {
                enemyPosition.X -= enemySpeed;

                if(enemyPosition.X == enemyStartPos.X)
                {
                    moveLeft = false;
                    enemyFacingLeft = false;
                    moveRight = true;
                }
            }

            if(moveRight)
            {
                enemyPosition.X += enemySpeed;

                if(enemyPosition.X - enemyStartPos.X == 300)
                {
                    moveLeft = true;
                    enemyFacingLeft= true;
                    moveRight = false;
                }
            }
        }

        //This is the method for the tank attack. This gets the distance and based on this it will move the Tank around and have him attack.
        public void TankAttack(Rectangle playerPosition, GameTime gameTime)
        {
            enemyDis = enemyPosition.X - playerPosition.X;

            // The tank tries to stay 200 pixels to the right of the player. At exactly 200 it
            // holds its X position.
            if(enemyDis > 200)
            {
                enemyPosition.X -= 2;
            }
            else if (enemyDis < 200)
            {
                enemyPosition.X += 1;
            }

            if (delay > 0)
            {
                delay -= (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (delay < 0)
                {
                    delay = 0;
                }
            }

            // A new shot starts 10 left of the tank and 33 below its top. It then travels left 8
            // per update, and the next shot is fired 1.5 seconds later.
            if (!enemyFired)
            {
                enemyBulletPosition.X = enemyPosition.X - 10;
                enemyBulletPosition.Y = enemyPosition.Y + 33;
                enemyFired = true;
                delay = 1.5f;
            }
            else
            {
                enemyBulletPosition.X -= 8;

                if (delay == 0)
                {
                    enemyBulletPosition.X = enemyPosition.X - 10;
                    enemyFired = false;
                }
            }
        }

        //This is the method for the tank flee. This gets he moves away fromt the player.
        public void TankFlee()
        {
            enemyPosition.X -= enemySpeed;
        }

        //This the calss is calcalting the frame time.
        public void UpdateEnemyAnimation(GameTime gameTime)
        {
            // The frame number comes from total game time, not from an elapsed counter, so every
            // enemy using the same timing animates in step. The +1 skips source column 0.
            framesElapsed = (int)(gameTime.TotalGameTime.TotalMilliseconds / timePerFrame);
            frame = (framesElapsed % numFrames) + 1;
        }

        //This is the animation method for the enemey.
        private void animateEnemy(SpriteBatch spriteBatch)
        {
            if(idleEnemy)
            {
                if(!enemyFacingLeft)
                {
                    // Sheet frames face left by default, so a right-facing enemy is drawn flipped
                    // horizontally.
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(shiftX, enemyY, enemyWidth, enemyHeight), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(shiftX, enemyY, enemyWidth, enemyHeight), Color.White);
                }
            }
            else
            {
                if (!enemyFacingLeft)
                {
                    // The source X is shiftX plus frame times (width + offset). For a bat on frame
                    // 2 that is 0 + 2 * 100 = 200.
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle((shiftX + (frame * (enemyWidth + enemyXOffset))), enemyY, enemyWidth, enemyHeight), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle((shiftX + (frame * (enemyWidth + enemyXOffset))), enemyY, enemyWidth, enemyHeight), Color.White);
                }
            }  
        }

        //This is the method for the bat animation.
        public void animateBat(int loopSize, int loopSpeed, SpriteBatch spriteBatch)
        {
            // These settings are shared fields, so each animate call has to set them all before
            // drawing.
            numFrames = loopSize;
            timePerFrame = loopSpeed;

            enemyHeight = 50;
            enemyWidth = 50;
            enemyY = 0;
            enemyXOffset = 50;

            if(attackingEnemy)
            {
                // The attack frames begin at X = 300 on the same sheet row as the idle frames.
                shiftX = 300;
            }
            else
            {
                shiftX = 0;
            }

            animateEnemy(spriteBatch);
        }

        //This is the method for the Tank animation.
        public void animateTank(int loopSize, int loopSpeed, SpriteBatch spriteBatch)
        {
            numFrames = loopSize;
            timePerFrame = loopSpeed;

            enemyHeight = 80;
            enemyWidth = 100;
            enemyY = 100;
            enemyXOffset = 0;

            if (attackingEnemy)
            {
                shiftX = 300;
            }
            else
            {
                shiftX = 0;
            }

            animateEnemy(spriteBatch);
        }

        //This is the method for the football enemy animation.
        public void animateFootball(int loopSize, int loopSpeed, SpriteBatch spriteBatch)
        {
            numFrames = loopSize;
            timePerFrame = loopSpeed;

            enemyHeight = 80;
            enemyWidth = 60;
            enemyY = 200;
            enemyXOffset = 40;

            animateEnemy(spriteBatch);
        }

        //This is the method for the basketball enemy animation.
        public void animateBall(SpriteBatch spriteBatch)
        {
            enemyHeight = 40;
            enemyWidth = 40;
            enemyY = 300;
            enemyXOffset = 0;

            if(!onGround)
            {
                if(!enemyFacingLeft)
                {
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(0, enemyY, enemyWidth, enemyHeight), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    // Height and width are both 40 here, so passing them in swapped order gives
                    // the same rectangle.
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(0, enemyY, enemyHeight, enemyWidth), Color.White);
                }
            }
            else
            {
                if (!enemyFacingLeft)
                {
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(100, enemyY, enemyWidth, enemyHeight), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(100, enemyY, enemyHeight, enemyWidth), Color.White);
                }
            }
        }

        //This is the method for the hazard enemy animation.
        public void animateHazard(SpriteBatch spriteBatch)
        {
            // The hazard is a single fixed 100 by 100 frame, starting at sheet X 0 and Y 400.
            spriteBatch.Draw(enemySprite, enemyVector, new Rectangle(0, 400, 100, 100), Color.White);
        }
  }
}
