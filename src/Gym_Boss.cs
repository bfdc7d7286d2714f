/*
 * Runs a gym boss fight through shared state. BossBehavior, called once per update, first counts
 * down a start delay. After that, the grounded boss throws three dodgeballs of rising sideways
 * speed and then a footballer runs across the screen. A hit makes the boss leap to the other side,
 * and every third leap drops three weights. UpdateEnemyAnimation turns total game time into a
 * sprite frame and copies positions for the draw methods, which pick sprite regions by the boss's
 * mode. The health bar is a list of 150 positions built on first draw, with one segment drawn per
 * health point.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Middle_School_Mayhem
{
    class Gym_Boss
    {
        /// <summary>
        /// This is the running x used while building the health bar; InitializeBossHealth resets it
        /// to 750 at the start of each row.
        /// </summary>
        float bossHealthPosition1 = 750;

        /// <summary>
        /// Filled by InitializeBossHealth with 3 rows of 50 positions, where entry i is at row i/50
        /// and x 750 - 5*(i%50).
        /// </summary>
        List<Vector2> bossHealthBar = new List<Vector2>();
        bool isBossHealthInitialized = false;

        int frame;
        int framesElapsed;

        /// <summary>
        /// The number of seconds BossBehavior waits before doing anything. It is counted down by
        /// elapsed time and clamped to exactly 0.
        /// </summary>
        float bossDelay = 2.0f;
        int enemySpeed = 5;
        Texture2D gymBossTexture;
        Texture2D dodgeBallTexture;
        Texture2D footballerTexture;
        Texture2D weightTexture;

        /// <summary>
        /// Starts at 150, the number of health bar segments, and DrawBossHealth draws one segment
        /// per point.
        /// </summary>
        int bossHealth = 150;
        bool bossDead = false;
        bool bossGotHit = false;
        public bool bossOnGround;
        public bool bossOnRight = true;
        /// <summary>
        /// Vertical speed in px per call, where negative means upward. A leap sets it to
        /// bossMaxJump, and bossGrav adds 1 on each airborne call. bossJumpCount counts leaps, and
        /// the third one arms the weight attack.
        /// </summary>
        int bossJump = 0;
        int bossGrav = 1;
        int bossMaxJump = -25;
        int bossJumpCount = 0;


        /// <summary>
        /// Dodgeball throw state. ballThrow is the ball's vertical speed, starting at maxThrow and
        /// rising by ballGrav. whichDball (1 to 3) picks a horizontal speed of 5, 10 or 15 px per
        /// call.
        /// </summary>
        public bool bossAttackDballs;
        int ballThrow = 0;
        int ballGrav = 1;
        int maxThrow = -15;
        int whichDball = 1;
        public bool ballTossed = false;

        /// <summary>
        /// BossBehavior changes only the X and Y of these boxes, so their sizes come from whatever
        /// is assigned through the properties. The footballer's Y is never changed here.
        /// </summary>
        Rectangle bossPos, dBallPos, footballerPos, weight1Pos, weight2Pos, weight3Pos;
        bool bossOnScreen;
        public bool footballing = false;
        public bool weighting = false;
        bool weightsDropped = false;
        /// <summary>
        /// The pause, in seconds, between placing the weights at the top and starting their fall;
        /// it is restored to 0.8 after each drop.
        /// </summary>
        float weightDelay = .8f;

        Vector2 footballerVector;
        Vector2 bossVector;

        bool hitByRail = false;
        bool hitByAoE = false;
        int aoETimer = 0;
        int railTimer = 0;
        /// <summary>
        /// Animation timing in ms per frame and frames per loop. Both animate methods overwrite
        /// these shared values, so the latest call sets the timing that UpdateEnemyAnimation uses
        /// next.
        /// </summary>
        double timePerFrame = 100;
        int numFrames = 3;
        public Gym_Boss(Rectangle startingPosition)
        {
            bossPos = startingPosition;
        }

        public Texture2D GymBossTexture
        {
            get { return gymBossTexture; }
            set { gymBossTexture = value; }
        }
        public Texture2D DodgeBallTexture
        {
            get { return dodgeBallTexture; }
            set { dodgeBallTexture = value; }
        }
        public Texture2D FootballerTexture
        {
            get { return footballerTexture; }
            set { footballerTexture = value; }
        }
        public Texture2D WeightTexture
        {
            get { return weightTexture; }
            set { weightTexture = value; }
        }
        public Rectangle BossPosition
        {
            get { return bossPos; }
            set { bossPos = value; }
        }

        public int BossPosX
        {
            get { return bossPos.X; }
            set { bossPos.X = value; }
        }

        public Rectangle DodgeBallPosition
        {
            get { return dBallPos; }
            set { dBallPos = value; }
        }
        public Rectangle FootballerPosition
        {
            get { return footballerPos; }
            set { footballerPos = value; }
        }

        public Rectangle Weight1Position
        {
            get { return weight1Pos; }
            set { weight1Pos = value; }
        }
        public Rectangle Weight2Position
        {
            get { return weight2Pos; }
            set { weight2Pos = value; }
        }
        public Rectangle Weight3Position
        {
            get { return weight3Pos; }
            set { weight3Pos = value; }
        }
        public bool BossOnScreen
        {
            get { return bossOnScreen; }
            set { bossOnScreen = value; }
        }
        public bool Footballing
        {
            get { return footballing; }
            set { footballing = value; }
        }
        public bool Weighting
        {
            get { return weighting; }
            set { weighting = value; }
        }
        public bool BossOnGround
        {
            get { return bossOnGround; }
            set { bossOnGround = value; }
        }
        public bool BossGotHit
        {
            get { return bossGotHit; }
            set { bossGotHit = value; }
        }
        public float BossDelay
        {
            get { return bossDelay; }
            set { bossDelay = value; }
        }
        public int BossHealth
        {
            get { return bossHealth; }
            set { bossHealth = value; }
        }

        public bool IsBossHealthIntialized
        {
            get { return isBossHealthInitialized; }
            set { isBossHealthInitialized = value; }
        }

        public bool BossDead
        {
            get { return bossDead; }
            set { bossDead = value; }
        }
        public bool HitByRail
        {
            get { return hitByRail; }
            set { hitByRail = value; }
        }
        public bool HitByAoE
        {
            get { return hitByAoE; }
            set { hitByAoE = value; }
        }

        /// <summary>
        /// Lands the boss only while it is falling (bossJump &gt; 0). On overlap with any floor
        /// tile, its bottom is placed on the tile's top and the fall stops; for example, a 100 px
        /// tall boss on a tile at y 460 ends at y 360. Rising through a tile does nothing, and
        /// platforms are not checked.
        /// </summary>
        public void FloorCheck(List<Floor> floorlist)
        {
            foreach(Floor f in floorlist)
            {
                if(bossJump > 0)
                {
                    if (f.FloorPos.Intersects(bossPos))
                    {
                        bossPos.Y = f.FloorPos.Y - bossPos.Height;
                        bossJump = 0;
                        bossOnGround = true;
                    }
                }
            }
        }

        public void BossBehavior(List<Floor> floorlist, GameTime gameTime)
        {
            // Each hit flag stays set for 120 calls and clears on the 121st, because the timer is
            // bumped before it is compared.
            if (hitByAoE == true)
            {
                aoETimer++;
                if (aoETimer > 120)
                {
                    aoETimer = 0;
                    hitByAoE = false;
                }
            }

            if (hitByRail == true)
            {
                railTimer++;
                if (railTimer > 120)
                {
                    railTimer = 0;
                    hitByRail = false;
                }
            }

            // The clamp runs before the test below, so on the call where the delay first drops
            // below zero the boss still idles. It acts from the next call, once the value is
            // exactly 0 and the equality holds.
            if (bossDelay <= 0)
            {
                bossDelay = 0;
            }
            else
            {
                bossDelay -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }

           

            if (bossDelay == 0)
            {

                // This only marks the boss dead; the rest of the behavior still runs on this call.
                if (bossHealth <= 0)
                {
                    bossDead = true;
                }
                // A hit starts a leap unless the footballer is running, so bossGotHit stays set
                // and is handled once the run ends. The footballer is parked just off-screen on
                // the side the boss leaps toward, so its next run starts where the boss lands.
                if (bossGotHit == true && footballing == false)
                {
                    bossJump = bossMaxJump;
                    bossOnGround = false;
                    bossGotHit = false;
                    bossJumpCount++;

                    if (bossJumpCount == 3)
                    {
                        weighting = true;
                    }

                    if (bossOnRight == true)
                    {
                        footballerPos.X = -100;
                    }
                    else
                    {
                        footballerPos.X = 850;
                    }
                }

                // Airborne, the boss moves 11 px per call toward the other side and rises or falls
                // by bossJump. Starting from -25, the arc returns to its start height after 51
                // calls, about 561 px sideways, unless FloorCheck lands it earlier. bossOnRight is
                // only updated on the ground, so the direction is fixed for the whole leap.
                if(bossOnGround == false)
                {
                    bossPos.Y += bossJump;

                    if(bossOnRight == true)
                    {
                        bossPos.X -= 11;
                    }
                    else
                    {
                        bossPos.X += 11;
                    }
                    
                    bossJump += bossGrav;
                }

                // The side is read from X only on the ground: above 400 is right, below 400 is
                // left, and exactly 400 keeps the previous side.
                if (bossOnGround == true && bossPos.X > 400)
                {
                    bossOnRight = true;
                }
                else if (bossOnGround == true && bossPos.X < 400)
                {
                    bossOnRight = false;
                }



                //Boss ATTACK BALLS
                if (footballing == false && weighting == false && bossOnGround == true)
                {
                    bossAttackDballs = true;
                }

                // The three cases differ only in horizontal speed. The first call of a throw just
                // moves the ball to the boss's top-left corner with an upward speed of 15. Later
                // calls move it along a parabola toward the far side.
                if (bossAttackDballs == true)
                {
                    if (whichDball == 1)
                    {
                        if (ballTossed == false)
                        {
                            ballThrow = maxThrow;
                            dBallPos.X = bossPos.X;
                            dBallPos.Y = bossPos.Y;

                            ballTossed = true;
                        }
                        else
                        {
                            dBallPos.Y += ballThrow;
                            if (bossOnRight == true)
                            {
                                dBallPos.X -= 5;
                            }
                            else
                            {
                                dBallPos.X += 5;
                            }
                            ballThrow += ballGrav;
                        }
                    }

                    if (whichDball == 2)
                    {
                        if (ballTossed == false)
                        {
                            ballThrow = maxThrow;
                            dBallPos.X = bossPos.X;
                            dBallPos.Y = bossPos.Y;

                            ballTossed = true;
                        }
                        else
                        {
                            dBallPos.Y += ballThrow;
                            if (bossOnRight == true)
                            {
                                dBallPos.X -= 10;
                            }
                            else
                            {
                                dBallPos.X += 10;
                            }
                            ballThrow += ballGrav;
                        }
                    }

                    if (whichDball == 3)
                    {
                        if (ballTossed == false)
                        {
                            ballThrow = maxThrow;
                            dBallPos.X = bossPos.X;
                            dBallPos.Y = bossPos.Y;

                            ballTossed = true;
                        }
                        else
                        {
                            dBallPos.Y += ballThrow;
                            if (bossOnRight == true)
                            {
                                dBallPos.X -= 15;
                            }
                            else
                            {
                                dBallPos.X += 15;
                            }
                            ballThrow += ballGrav;
                        }
                    }
                }

                //Reset Dodgeball Position on Screen
                if (dBallPos.Y >= 500)
                {
                    ballTossed = false;
                    dBallPos.X = bossPos.X;
                    dBallPos.Y = bossPos.Y;
                    switch (whichDball)
                    {
                        case 1:
                            whichDball = 2;
                            break;
                        case 2:
                            whichDball = 3;
                            break;
                        case 3:
                            bossAttackDballs = false;
                            whichDball = 1;
                            footballing = true;
                            break;
                        default:
                            whichDball = 1;
                            break;
                    }
                }

                //FOOTBALLER BEHAVIOR
                if (footballing == true)
                {
                    if (bossOnRight == true)
                    {
                        footballerPos.X -= enemySpeed;

                        if (footballerPos.X <= -110)
                        {
                            footballing = false;
                            footballerPos.X = 850;
                        }
                    }
                    else
                    {
                        footballerPos.X += enemySpeed;

                        if (footballerPos.X >= 860)
                        {
                            footballing = false;
                            footballerPos.X = -100;
                        }
                    }
                }

                //WEIGHT BEHAVIOR
                if (weighting == true && bossOnGround == true)
                {
                    // While the weights are active and the boss is grounded, the leap count is
                    // held at 0. The first such call places three weights at x 100, 300 and 500 on
                    // the top edge. Later calls wait out weightDelay and then drop all three 10 px
                    // per call.
                    bossJumpCount = 0;//reset jump count (so that boss doesnt drop weights again)
                    if (weightsDropped == false)
                    {
                        weight1Pos.X = 100;
                        weight1Pos.Y = 0;

                        weight2Pos.X = 300;
                        weight2Pos.Y = 0;

                        weight3Pos.X = 500;
                        weight3Pos.Y = 0;

                        weightsDropped = true;
                    }
                    else
                    {
                        // As with bossDelay, the clamp to 0 comes one call after the timer goes
                        // negative, and only an exact 0 lets the weights fall.
                        if (weightDelay > 0)
                        {
                            weightDelay -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }
                        else if (weightDelay < 0)
                        {
                            weightDelay = 0;
                        }

                        // Only the first weight's Y is tested, which works because all three move
                        // together. From y 0 they need 42 steps of 10 to reach 420.
                        if (weightDelay == 0 && weight1Pos.Y < 420)
                        {
                            weight1Pos.Y += 10;
                            weight2Pos.Y += 10;
                            weight3Pos.Y += 10;
                        }

                        // At 420 the weights are parked above the screen at y -30 and the flags
                        // reset, so the next weight attack starts again from the placement step.
                        if (weight1Pos.Y >= 420)
                        {
                            weight1Pos.X = 100;
                            weight1Pos.Y = -30;

                            weight2Pos.X = 300;
                            weight2Pos.Y = -30;

                            weight3Pos.X = 500;
                            weight3Pos.Y = -30;
                            weighting = false;
                            weightsDropped = false;
                            weightDelay = .8f;
                        }
                    }

                }
                FloorCheck(floorlist);
            }
        }

        /// <summary>
        /// The frame index comes from total game time rather than a counter. For example, 100 ms
        /// per frame and 3 frames at 1250 ms gives framesElapsed 12 and frame 12 % 3 + 1 = 1.
        /// Positions are copied into vectors here, so draws show where the boss and footballer were
        /// at the last call.
        /// </summary>
        public void UpdateEnemyAnimation(GameTime gameTime)
        {
            framesElapsed = (int)(gameTime.TotalGameTime.TotalMilliseconds / timePerFrame);
            frame = (framesElapsed % numFrames) + 1;

            footballerVector.X = FootballerPosition.X;
            footballerVector.Y = FootballerPosition.Y;

            bossVector.X = bossPos.X;
            bossVector.Y = bossPos.Y;
        }

        /// <summary>
        /// Draws the boss from sheet row y 500 in 40x100 cells. It cycles columns frame*100 while
        /// throwing, uses column 400 while the footballer or weights are active, and otherwise uses
        /// column 0. The sprite is mirrored when the boss is on the left.
        /// </summary>
        public void animateBoss(int loopSize, int loopSpeed, SpriteBatch spriteBatch)
        {
            numFrames = loopSize;
            timePerFrame = loopSpeed;

            if (bossAttackDballs == true)
            {
                if (bossOnRight == false)
                {
                    spriteBatch.Draw(gymBossTexture, bossVector, new Rectangle(frame * 100, 500, 40, 100), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(gymBossTexture, bossVector, new Rectangle(frame * 100, 500, 40, 100), Color.White);
                }
            }
            else if (footballing == true || weighting == true)
            {
                if (bossOnRight == false)
                {
                    spriteBatch.Draw(gymBossTexture, bossVector, new Rectangle(400, 500, 40, 100), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(gymBossTexture, bossVector, new Rectangle(400, 500, 40, 100), Color.White);
                }
            }
            else
            {
                if (bossOnRight == false)
                {
                    spriteBatch.Draw(gymBossTexture, bossVector, new Rectangle(0, 500, 40, 100), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(gymBossTexture, bossVector, new Rectangle(0, 500, 40, 100), Color.White);
                }
            }
            
        }

        /// <summary>
        /// Draws the footballer only during a run, from sheet row y 200 in 60x80 cells. It is
        /// mirrored when the boss is on the left, which is when the footballer runs right.
        /// </summary>
        public void animateFootballer(int loopSize, int loopSpeed, SpriteBatch spriteBatch)
        {
            numFrames = loopSize;
            timePerFrame = loopSpeed;

            if (footballing == true)
            {
                if (bossOnRight == false)
                {
                    spriteBatch.Draw(FootballerTexture, footballerVector, new Rectangle(frame * 100, 200, 60, 80), Color.White, 0, Vector2.Zero, 1, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    spriteBatch.Draw(FootballerTexture, footballerVector, new Rectangle(frame * 100, 200, 60, 80), Color.White);
                }
            }
        }

        /// <summary>
        /// Each row starts at x 750 and steps 5 px left 50 times, ending at 505. Rows sit at y 50,
        /// 75 and 100, so index order fills the top row right to left, then the next row.
        /// </summary>
        public void InitializeBossHealth()
        {
            for (int j = 0; j < 3; j++)
            {
                bossHealthPosition1 = 750;
                if (j == 0)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        Vector2 bossHealthPosition = new Vector2(bossHealthPosition1, 50);
                        bossHealthBar.Add(bossHealthPosition);
                        bossHealthPosition1 -= 5;
                    }
                }

                if (j == 1)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        Vector2 bossHealthPosition = new Vector2(bossHealthPosition1, 75);
                        bossHealthBar.Add(bossHealthPosition);
                        bossHealthPosition1 -= 5;
                    }
                }

                if (j == 2)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        Vector2 bossHealthPosition = new Vector2(bossHealthPosition1, 100);
                        bossHealthBar.Add(bossHealthPosition);
                        bossHealthPosition1 -= 5;
                    }
                }

            }
        }

        /// <summary>
        /// Builds the positions on the first call only, then draws the first bossHealth entries.
        /// For example, health 120 draws both upper rows and the 20 rightmost segments of the
        /// bottom row, and health 0 or below draws nothing.
        /// </summary>
        public void DrawBossHealth(Texture2D bossHealthPNG, SpriteBatch spriteBatch)
        {
            if (isBossHealthInitialized == false)
            {
                InitializeBossHealth();

                //the health bar positions only need to be built once
                isBossHealthInitialized = true;
            }

            if (bossHealth > 0)
            {
                for (int i = 0; i < bossHealth; i++)
                {
                    spriteBatch.Draw(bossHealthPNG, bossHealthBar[i], Color.White);
                }
            }
        }

        /// <summary>
        /// Adds the argument to health, so damage must be passed as a negative number.
        /// </summary>
        public void AdjustBossHealth(int healthLoss)
        {
            bossHealth += healthLoss;
        }

       
    }
}
