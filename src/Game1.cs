/*
 * Runs a side-scrolling shooter level as one XNA game class: Initialize reads the level file and
 * builds working lists of floors, platforms, enemies and bosses from it, LoadContent gives them
 * textures, and Update and Draw then act on those lists every frame. The bool flags startGame,
 * menu, the two intro-screen flags, game_paused and levelWon, together with gameState, pick
 * between the chalkboard menu, the controls and enemy screens, play, pause, game over and win.
 * During play Update moves the player, fires the selected weapon, tests bullets, rail lasers and
 * the bomb blast against the enemy lists and the boss, applies contact damage, runs enemy AI, and
 * scrolls everything left while more level remains. Heart loss is handed from Update to Draw
 * through the decrement and increment flags. ResetLevel restores the level from the unchanged
 * level data, either fully or, once a boss checkpoint is set, for the boss alone, using the
 * accumulated scroll to move the terrain back.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace Middle_School_Mayhem
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Variable Declaration
        #region Graphic, Audio, Randomized, and Input Variables
        /// <summary>
        /// Created in the constructor so the graphics device exists by the time LoadContent builds
        /// the SpriteBatch.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Keyboard snapshots from this update and the previous one; Update shifts newState into
        /// oldState before reading the keyboard, and singleKeyPress treats a key as pressed only
        /// when it is down in newState and up in oldState.
        /// </summary>
        KeyboardState newState;
        KeyboardState oldState;
        MouseState mouseStatePrevious;
        /// <summary>
        /// Latest mouse snapshot, refreshed by GetMousePos and MouseClickBullet; the railgun and
        /// bomb firing code and the menu chalk code read its LeftButton rather than polling the
        /// mouse themselves.
        /// </summary>
        MouseState mouseStateCurrent;
        #endregion
        #region Menu, mouse or paper based, and winstate Variables
        /// <summary>
        /// Chooses which half of Update and Draw runs: true for the level and its overlay screens
        /// (controls, enemies, pause, game over, win), false for the menu. The Start click sets it,
        /// and quitting from game over or leaving the win screen clears it.
        /// </summary>
        bool startGame = false;
        /// <summary>
        /// Hover flags recomputed by Update from the cursor position on each menu update; Draw uses
        /// them to swap each button for its red image.
        /// </summary>
        bool isStartSelected = false;
        bool isCreditsSelected = false;
        /// <summary>
        /// While this is true and startGame is false, Update runs the menu hit tests and Draw shows
        /// the menu and the chalk trail.
        /// </summary>
        bool menu = true;
        bool credits = false;
        Texture2D menuScreen;
        Texture2D chalk;
        /// <summary>
        /// Same asset as chalk; Draw samples only the chalkDrawSection patch of it at each stored
        /// chalk point.
        /// </summary>
        Texture2D chalkDraw;
        Texture2D startGameImage;
        Texture2D startGameImageRed;
        Texture2D creditsImage;
        Texture2D creditsImageRed;
        MouseState menuMouse;
        /// <summary>
        /// Cursor position shared between GetMousePos, MouseClickBullet and the menu chalk code in
        /// Draw, which reads the value left here by the last Update.
        /// </summary>
        public Vector2 mousePosition;
        Vector2 menuLocation = new Vector2(0, 0);
        /// <summary>
        /// Top-left corner of the Start image; the hover and click box in Update spans x 560 to 690
        /// and y 265 to 290, so the two must be changed together.
        /// </summary>
        Vector2 startGameLocation = new Vector2(560, 265);
        /// <summary>
        /// Top-left corner of the Credits image; its hover and click box in Update spans x 610 to
        /// 710 and y 325 to 350.
        /// </summary>
        Vector2 creditsLocation = new Vector2(610, 325);
        Texture2D reticle;
        /// <summary>
        /// Where the reticle or the menu chalk is drawn; Update sets it from GetMousePos in both
        /// the menu and the level, and it is passed as the aim point to every weapon.
        /// </summary>
        Vector2 reticlepos;
        /// <summary>
        /// Set by KeyboardInput on each update it runs: idle unless a move key moved the player,
        /// and facing left after the last leftward move. Both go to the player animation, and
        /// facingLeft also goes to the bullet and rail constructors.
        /// </summary>
        public bool playerIdle = true;
        public bool facingLeft = false;
        /// <summary>
        /// Source rectangle, a 2 by 2 pixel patch at 12,14 of the chalk texture, drawn at every
        /// stored chalk point to build the menu's chalk trail.
        /// </summary>
        Rectangle chalkDrawSection = new Rectangle(12, 14, 2, 2);
        #endregion
        #region Rectangles and Directional Variables for Collision
        /// <summary>
        /// Thin strip at the left edge; KeyboardInput refuses MoveLeft while the player's rectangle
        /// overlaps it.
        /// </summary>
        Rectangle backWall = new Rectangle(0, 0, 5, 480);
        /// <summary>
        /// Strip starting at x 800; KeyboardInput refuses MoveRight while the player overlaps it,
        /// which also stops the scroll that a rightward step can start.
        /// </summary>
        Rectangle rightWall = new Rectangle(800, 0, 5, 480);
        public Rectangle fullGround = new Rectangle(0, 460, 800, 20);
        /// <summary>
        /// Blaster trigger latch: set when MouseClickBullet spawns a bullet and cleared only when
        /// the left button is seen released, so holding the button fires a single shot.
        /// </summary>
        public bool shotState = false;
        #endregion
        #region UI Elements
        Texture2D healthTitle;
        Texture2D weaponsTitle;
        Texture2D bossHealthTitle;
        Texture2D bombIcon;
        Texture2D gunIcon;
        Texture2D railIcon;
        Texture2D bracket;
        Texture2D unusable;
        Texture2D bullet;
        Texture2D health;
        Texture2D healthLoss;
        Texture2D bossHealthPNG;
        Texture2D playerSprites;
        Texture2D enemySprites;
        Texture2D bg;
        Texture2D bg1;
        /// <summary>
        /// Fixed screen positions of the HUD titles and weapon icons; the three icons sit 50 pixels
        /// apart along y 80.
        /// </summary>
        Vector2 healthTitlePosition = new Vector2(32, 10);
        Vector2 weaponsTitlePosition = new Vector2(30, 125);
        Vector2 bossTitlePosition = new Vector2(540, 15);
        Vector2 gunIconPosition = new Vector2(45, 80);
        Vector2 railIconPosition = new Vector2(95, 80);
        Vector2 bombIconPosition = new Vector2(145, 80);
        /// <summary>
        /// Bracket frames, one per weapon, each 8 pixels left of and 7 pixels above its icon; Draw
        /// shows only the one matching gunState.
        /// </summary>
        Vector2 bracketPosition1 = new Vector2(37, 73);
        Vector2 bracketPosition2 = new Vector2(87, 73);
        Vector2 bracketPosition3 = new Vector2(137, 73);
        Vector2 bgPos = new Vector2(0, 0);
        Vector2 bg1Pos = new Vector2(1000, 0);
        Texture2D deathScreen;
        Texture2D gameOverSelector;
        Texture2D winScreenOverlay;
        /// <summary>
        /// Full-window rectangles, 800 by 480, that stretch the game-over and win overlays over
        /// everything drawn before them.
        /// </summary>
        Rectangle gameOverBgRectangle = new Rectangle(0, 0, 800, 480);
        /// <summary>
        /// Where the game-over selector graphic is drawn; Update moves it to x 150 under Yes or x
        /// 550 under No as the choice changes.
        /// </summary>
        Vector2 gameOverSelection = new Vector2(150, 300);
        Rectangle winScreenRectangle = new Rectangle(0, 0, 800, 480);
        #endregion
        #region Sound and Audio Elements
        Song bgmusic;
        Song schoolsout;
        SoundEffect pewpew;
        SoundEffect victory;
        SoundEffect railgunRound;
        SoundEffect bombBlast;
        SoundEffect buzzer;
        SoundEffect rumble;
        /// <summary>
        /// True once bgmusic has been started with Play during a run; cleared on death, quitting
        /// and winning so the next run goes through the start-or-resume logic again.
        /// </summary>
        bool songisplaying = false;
        bool rumbled = false;
        /// <summary>
        /// Buzzer throttle for firing a weapon that is still cooling down: after the buzzer plays,
        /// buzzerTimer counts level updates, paused ones included, and when it passes 100 it clears
        /// buzzerPlayed so the buzzer can sound again.
        /// </summary>
        bool buzzerPlayed = false;
        int buzzerTimer = 0;
        /// <summary>
        /// Seconds shown beside the rail and bomb icons while they cool down, starting at 15 and
        /// 60; Draw lowers them and puts them back when the cooldown ends.
        /// </summary>
        int railTimer = 15;
        /// <summary>
        /// Per-update counters running from 60 down to 0 that tell Draw when a displayed second has
        /// passed; see the countdown logic at the start of Update.
        /// </summary>
        int railSecondElapse = 60;
        int aoeTimer = 60;
        int aoeSecondElapse = 60;
        /// <summary>
        /// Where the rail and bomb countdown labels are drawn, set in Initialize just below the
        /// rail and bomb icons.
        /// </summary>
        Vector2 railTimerPosition;
        Vector2 aoeTimerPosition;
        #endregion
        #region Textures and Fonts
        Vector2 pauseLocation = new Vector2(300, 190);
        /// <summary>
        /// Holds the bullet MouseClickBullet returned this update, or null when no shot was fired.
        /// </summary>
        Bullet bullets = null;
        SpriteFont debugbox;
        SpriteFont menuItem;
        SpriteFont gameOver;
        Vector2 debugpos;
        Vector2 debugpos1;
        Vector2 debugpos2;
        /// <summary>
        /// Owns the player's rectangle, health, movement and animation; this class reads
        /// PlayerPosition for collision and scrolling and calls the player's update, jump, move and
        /// draw methods.
        /// </summary>
        Player1 player = new Player1();
        /// <summary>
        /// Filled once by ReadFile in Initialize and not changed afterwards here, so its position
        /// lists and Edge serve as the starting layout that ResetLevel restores from.
        /// </summary>
        ReadLevel level = new ReadLevel();
        /// <summary>
        /// Width of level still to the right of the view, copied from level.Edge and lowered by 5
        /// per scroll step; scrolling stops once it is 800 or less. For example, an Edge of 1600
        /// allows (1600 - 800) / 5 = 160 scroll steps.
        /// </summary>
        int edgeCopy;
        Texture2D bam;
        Texture2D biff;
        Texture2D pow;
        Texture2D bzzt;
        Texture2D zap;
        Texture2D tesla;
        Texture2D dink;
        Texture2D plink;
        Texture2D nope;
        /// <summary>
        /// Three impact images per kind, indexed by rando.Next(0, 3): blasterEffects for blaster
        /// hits that deal damage, railEffects for rail hits, and nullEffects for hits that do no
        /// damage.
        /// </summary>
        Texture2D[] blasterEffects;
        Texture2D[] railEffects;
        Texture2D[] nullEffects;
        Texture2D controls;
        Texture2D enemies;
        /// <summary>
        /// Full-window rectangles for the controls and enemy screens shown before play starts.
        /// </summary>
        Rectangle ControlScreenRectangle = new Rectangle(0, 0, 800, 480);
        Rectangle EnemyScreenRectangle = new Rectangle(0, 0, 800, 480);
        #endregion
        #region Game State Enums
        /// <summary>
        /// Selected weapon; E steps Blaster, Railgun, AoE and back to Blaster, Q steps the other
        /// way, and keys 1 to 3 pick one directly. MouseClick and Draw both branch on it.
        /// </summary>
        public enum GUN_STATE
        {
            Blaster,
            Railgun,
            AoE
        }
        /// <summary>
        /// Draw reads PauseScreen for the pause banner and GameOverScreen for the game-over
        /// overlay; the menu, the intro screens and the win screen are tracked by separate bool
        /// fields instead.
        /// </summary>
        public enum GAME_STATE
        {
            StartScreen,
            Game,
            PauseScreen,
            GameOverScreen
        }
        /// <summary>
        /// Which game-over option the selector marks; Enter on Yes restarts the level, Enter on No
        /// returns to the menu.
        /// </summary>
        public enum GAME_OVER_STATE
        {
            YesHighlighted,
            NoHighlighted
        }
        public enum MENU_STATE
        {
            Play,
            Options,
            Credits,
            Quit
        }
        /// <summary>
        /// Starts at Game, so no pause banner or game-over overlay shows until Update moves it.
        /// </summary>
        public GAME_STATE gameState = GAME_STATE.Game;
        public GUN_STATE gunState = GUN_STATE.Blaster;
        public MENU_STATE menuState = MENU_STATE.Play;
        public GAME_OVER_STATE gameOverState = GAME_OVER_STATE.YesHighlighted;
        #endregion
        #region Level Data Elements
        /// <summary>
        /// Reader for the difficulty file, kept as a field so the finally block in Initialize can
        /// close it whether or not reading failed.
        /// </summary>
        StreamReader input;
        /// <summary>
        /// Last difficulty number parsed from the file; each parsed number also multiplies
        /// enemySpeed.
        /// </summary>
        int difficultyLevel;
        /// <summary>
        /// Set by ResetLevel once any boss's BossDelay has reached 0. While set, resets restage
        /// only the boss and leave regular enemies, floors, platforms and the scroll state as they
        /// are. Quitting from game over and leaving the win screen clear it.
        /// </summary>
        bool bossCheckPoint;
        /// <summary>
        /// Chalk trail points for the menu; Draw adds one on each menu frame while the left button
        /// is held inside the board area, and nothing here clears the list.
        /// </summary>
        List<Vector2> chalkPositionsList = new List<Vector2>();
        /// <summary>
        /// Live blaster bullets, added by MouseClick, moved and tested in Update, and removed once
        /// they leave the screen or hit something.
        /// </summary>
        List<Bullet> bulletlist = new List<Bullet>();
        /// <summary>
        /// Short-lived impact images; Update removes each one once its UpdateEffect leaves it
        /// invisible.
        /// </summary>
        List<CollisionEffect> effectList = new List<CollisionEffect>();
        /// <summary>
        /// Working enemy objects built in Initialize, one per entry of the matching level position
        /// list and in the same order; ResetLevel relies on index i here matching index i there.
        /// </summary>
        List<Enemy> batEnemiesCopy = new List<Enemy>();
        List<Enemy> tankEnemiesCopy = new List<Enemy>();
        List<Enemy> basketballEnemiesCopy = new List<Enemy>();
        List<Enemy> footballerEnemiesCopy = new List<Enemy>();
        List<Enemy> hazardEnemiesCopy = new List<Enemy>();
        /// <summary>
        /// Boss objects, one per level boss position; several places index [0] directly, so the
        /// level must define at least one boss.
        /// </summary>
        List<Gym_Boss> gymBossCopy = new List<Gym_Boss>();
        /// <summary>
        /// Floors and platforms used for collision, drawing and scrolling; scrolling moves them and
        /// ResetLevel moves them back by adding scrolled to their X.
        /// </summary>
        List<Floor> floorListCopy = new List<Floor>();
        List<Platform> platformListCopy = new List<Platform>();
        /// <summary>
        /// Twelve heart positions each, built in Initialize at y 50 from x 50 to x 160 in steps of
        /// 10; healthBarLoss places the empty hearts and healthBar the full ones drawn over them.
        /// </summary>
        List<Vector2> healthBar = new List<Vector2>();
        List<Vector2> healthBarLoss = new List<Vector2>();
        List<Vector2> bossHealthBar = new List<Vector2>();

        /// <summary>
        /// Running total of player.PlayerMovement over all scroll steps since the last full reset,
        /// used by ResetLevel to move floors and platforms back.
        /// </summary>
        int scrolled = 0;
        /// <summary>
        /// Running x positions used while building the heart lists; each ends at 170 after
        /// Initialize.
        /// </summary>
        float healthPosition1 = 50;
        float healthPosition2 = 50;
        /// <summary>
        /// Number of full hearts drawn, kept apart from player.PlayerHealth. Draw lowers it through
        /// DecrementPlayerHealth, KillPlayer sets it to 0, and the restart paths set it back to 12.
        /// </summary>
        int PlayerTotalHealth = 12;
        Vector2 playerHealthBox;
        /// <summary>
        /// Handshake between Update and Draw: a hit in Update sets decrement and clears increment,
        /// the next Draw calls DecrementPlayerHealth once and sets increment again, and the Draw
        /// after that clears decrement.
        /// </summary>
        bool decrement = false;
        bool increment = true;
        /// <summary>
        /// playerHit holds off further heart loss after a heart is taken; invulnerableTime counts
        /// down from 60 to 0 once per level update and is set back to 60 by DecrementPlayerHealth.
        /// </summary>
        bool playerHit = false;
        int invulnerableTime = 60;
        /// <summary>
        /// True while paused, on the game-over screen and on the win screen; any of these stops the
        /// world update block, though the reticle, the invulnerability and buzzer counters and the
        /// overlay menus keep updating.
        /// </summary>
        bool game_paused = false;
        /// <summary>
        /// Intro screens after clicking Start: the controls screen first, then the enemy screen,
        /// each dismissed with Enter. While either is set the world does not update, though Draw
        /// shows the level behind them.
        /// </summary>
        bool controlScreenActive = false;
        bool enemyScreenActive = false;
        /// <summary>
        /// Base enemy speed, multiplied by each difficulty number read in Initialize and then
        /// copied into every regular enemy; the bosses do not receive it.
        /// </summary>
        int enemySpeed = 5;
        #endregion
        #region Tools
        /// <summary>
        /// Railgun and bomb state: their update methods run in Update, MouseClickRail and
        /// MouseClickAoE fire them, and their timers and ready flags drive the HUD cooldown icons.
        /// </summary>
        Rail rail = new Rail();
        AoE aoe = new AoE();
        /// <summary>
        /// Set once any boss is dead; it pauses the game and keeps the win overlay up until Enter
        /// returns to the menu.
        /// </summary>
        bool levelWon = false;
        #endregion
        #endregion
        /// <summary>
        /// The constructor reads this once; field initializers run before the constructor body, so
        /// it sees false there, and changing the field later does not alter the window.
        /// </summary>
        public bool isFullScreen = false;

        /// <summary>
        /// This is our main game instance. Starts xna, draws the window, then starts updating.
        /// </summary>
        public Game1()
        {
            // The graphics device manager has to exist before Initialize and LoadContent, which
            // need the graphics device.
            graphics = new GraphicsDeviceManager(this);
            // Every Content.Load asset name below is resolved under this folder.
            Content.RootDirectory = "Content";
            if (isFullScreen)
            {
                // Fullscreen asks for an 800 by 600 back buffer, while the HUD, overlays and
                // scroll limits in this class are laid out for 800 by 480.
                graphics.PreferredBackBufferWidth = 800;
                graphics.PreferredBackBufferHeight = 600;
                graphics.IsFullScreen = true;
            }
        }
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// 
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// 
        /// 
        /// </summary>

        /// <summary>
        /// Most importantly, initialize stores all of your entities (static and enemies) from level file
        /// This is also where you set up the copies of list elements so you can update level while 
        /// leaving save copy for resetting.
        /// Player's position is set here
        /// Cordinates for heart items also set here as new vectors
        /// Level file is read at the time function is called
        /// 
        /// Should only be called when game is loaded 
        /// </summary>
        protected override void Initialize()
        {
            // The level file must be read first: every copy list, edgeCopy and the enemy setup
            // below come from it, and a failure here is not caught.
            level.ReadFile("Content/MSM_level_1.txt");
            this.Window.Title = "Sketch Adventures";
            // Scrolling lowers edgeCopy while level.Edge keeps the value read, so ResetLevel can
            // restore it.
            edgeCopy = level.Edge;

            // Floors and platforms go into working lists that scrolling moves and Draw renders
            // from then on.
            foreach (Floor floor in level.floorList)
            {
                floorListCopy.Add(floor);
            }

            for (int i = 0; i < level.platformList.Count; i++)
            {
                platformListCopy.Add(level.platformList[i]);
            }
            playerHealthBox = new Vector2(10, 20);

            #region Health Position List
            // Builds the 12 heart positions; for example i = 0 sits at x 50 and i = 11 at x 50 +
            // 11 × 10 = 160, all at y 50.
            for (int i = 0; i < 12; i++)
            {
                Vector2 healthItem = new Vector2(healthPosition1, 50);
                healthBar.Add(healthItem);
                healthPosition1 += 10;
            }

            for (int i = 0; i < 12; i++)
            {
                Vector2 healthItem = new Vector2(healthPosition2, 50);
                healthBarLoss.Add(healthItem);
                healthPosition2 += 10;
            }
            #endregion
            #region Player & Enemies Initialization
            // A 40 by 80 player at y 380 has its bottom edge at 460, the top of fullGround.
            player.PlayerPosition = new Rectangle(100, 380, 40, 80);

            // The number passed with each position matches the EnemyHealth that ResetLevel later
            // restores for that kind: bats 3, tanks 1, basketballs 4, footballers 2, hazards 1.
            for (int i = 0; i < level.batPositions.Count; i++)
            {
                batEnemiesCopy.Add(new Enemy(level.batPositions[i], 3));
            }

            for (int i = 0; i < level.tankPositions.Count; i++)
            {
                tankEnemiesCopy.Add(new Enemy(level.tankPositions[i], 1));
                // Each tank's ball starts at the tank's left edge, 20 pixels below its top, as a
                // 20 by 20 square; ResetLevel rebuilds it the same way.
                tankEnemiesCopy[i].EnemyBulletPosition = new Rectangle(
                                                            tankEnemiesCopy[i].EnemyPosition.X,
                                                            tankEnemiesCopy[i].EnemyPosition.Y + 20,
                                                            20,
                                                            20);
            }

            for (int i = 0; i < level.basketballPositions.Count; i++)
            {
                basketballEnemiesCopy.Add(new Enemy(level.basketballPositions[i], 4));
            }

            for (int i = 0; i < level.footballerPositions.Count; i++)
            {
                footballerEnemiesCopy.Add(new Enemy(level.footballerPositions[i], 2));
            }

            for (int i = 0; i < level.hazardPositions.Count; i++)
            {
                hazardEnemiesCopy.Add(new Enemy(level.hazardPositions[i], 1));
                // Each hazard's projectile starts 40 pixels right of and 20 pixels above the
                // hazard's top-left corner, 20 by 20.
                hazardEnemiesCopy[i].EnemyBulletPosition = new Rectangle(
                                                            hazardEnemiesCopy[i].EnemyPosition.X + 40,
                                                            hazardEnemiesCopy[i].EnemyPosition.Y - 20,
                                                            20,
                                                            20);
            }

            // Boss attack pieces get fixed starting rectangles: the dodgeball on the boss's
            // corner, the footballer at x 850 to the right of the 800-wide view, and three weights
            // at y 0 and x 100, 300 and 500. ResetLevel applies the same values.
            for (int i = 0; i < level.gymBossPosition.Count; i++)
            {
                gymBossCopy.Add(new Gym_Boss(level.gymBossPosition[i]));
                gymBossCopy[i].DodgeBallPosition = new Rectangle(gymBossCopy[i].BossPosition.X, gymBossCopy[i].BossPosition.Y, 40, 40);
                gymBossCopy[i].FootballerPosition = new Rectangle(850, 380, 50, 100);
                gymBossCopy[i].Weight1Position = new Rectangle(100, 0, 80, 60);
                gymBossCopy[i].Weight2Position = new Rectangle(300, 0, 80, 60);
                gymBossCopy[i].Weight3Position = new Rectangle(500, 0, 80, 60);
            }
            #endregion

            // Starting reticle position until the first mouse read in Update.
            reticlepos = new Vector2(400, 400);
            #region Difficulty Modifier
            //Checks to see if there's a modifier that needs to be applied based on mod file
            try
            {
                // Reads the difficulty file from the working directory. Each pass parses one line
                // and multiplies enemySpeed, and the loop test reads and discards the next line,
                // so only odd lines count. A file holding just 2 gives 10; a file holding 2 then 3
                // multiplies by 2, reads the 3 in the test, then throws parsing the null from end
                // of file, leaving 10. A 0 gives speed 0.
                input = new StreamReader("modifications.txt"); //mod file name
                do
                {
                    String line = input.ReadLine();
                    difficultyLevel = Int32.Parse(line); //read in difficulty level from mod file - 1,2,3
                    enemySpeed *= difficultyLevel;
                } while (input.ReadLine() != null);
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or a line that is not a number, is written
                // to the console and leaves enemySpeed at whatever had been multiplied so far, 5
                // if nothing was parsed.
                Console.WriteLine(e.Message);
            }
            finally
            {
                try
                {
                    // input stays null when the file could not be opened, so the close is skipped.
                    if (input != null)
                    {
                        input.Close();
                    }
                }
                catch (IOException e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            //Hands the difficulty's speed on to every enemy
            foreach (List<Enemy> enemyList in new List<Enemy>[] { batEnemiesCopy, tankEnemiesCopy, basketballEnemiesCopy, footballerEnemiesCopy, hazardEnemiesCopy })
            {
                foreach (Enemy enemy in enemyList)
                {
                    enemy.enemySpeed = enemySpeed;
                }
            }
            #endregion
            #region UI Element Positions
            railTimerPosition = new Vector2(100, 120);
            aoeTimerPosition = new Vector2(150, 120);
            #endregion
            // In XNA base.Initialize calls LoadContent, so the enemy, boss, floor and platform
            // lists must already be filled here for their textures to be assigned.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// 
        /// 
        /// This loads all of the sounds, like music and other sounds, images,
        /// both for UI and players and enemies, and fonts
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Enemy sprite sheets are assigned per object below; the content manager caches each
            // asset name, so the repeated loads in these loops return the same texture.
            player.PlayerTexture = Content.Load<Texture2D>("PlayerSheet");
            #region Content for Enemies
            for (int i = 0; i < batEnemiesCopy.Count; i++)
            {
                batEnemiesCopy[i].EnemyTexture = Content.Load<Texture2D>("EnemySheet");
            }

            for (int i = 0; i < tankEnemiesCopy.Count; i++)
            {
                tankEnemiesCopy[i].EnemyTexture = Content.Load<Texture2D>("EnemySheet");
                tankEnemiesCopy[i].EnemyBulletTexture = Content.Load<Texture2D>("tennisball");
            }

            for (int i = 0; i < basketballEnemiesCopy.Count; i++)
            {
                basketballEnemiesCopy[i].EnemyTexture = Content.Load<Texture2D>("EnemySheet");
            }

            for (int i = 0; i < footballerEnemiesCopy.Count; i++)
            {
                footballerEnemiesCopy[i].EnemyTexture = Content.Load<Texture2D>("EnemySheet");
            }

            for (int i = 0; i < hazardEnemiesCopy.Count; i++)
            {
                hazardEnemiesCopy[i].EnemyTexture = Content.Load<Texture2D>("EnemySheet");
                hazardEnemiesCopy[i].EnemyBulletTexture = Content.Load<Texture2D>("baseball");
            }
            #endregion
            #region Content for Boss
            // Loops over the level's boss count, which equals gymBossCopy.Count because both come
            // from the same list in Initialize.
            for (int i = 0; i < level.gymBossPosition.Count; i++)
            {
                gymBossCopy[i].GymBossTexture = Content.Load<Texture2D>("EnemySheet");
                gymBossCopy[i].DodgeBallTexture = Content.Load<Texture2D>("dodgeball");
                gymBossCopy[i].FootballerTexture = Content.Load<Texture2D>("EnemySheet");
                gymBossCopy[i].WeightTexture = Content.Load<Texture2D>("Weight");
            }
            #endregion

            reticle = Content.Load<Texture2D>("reticle");
            bullet = Content.Load<Texture2D>("bullet");
            rail.RailgunRail = Content.Load<Texture2D>("rail");
            aoe.AoEBlast = Content.Load<Texture2D>("Explosion");
            debugbox = Content.Load<SpriteFont>("debug_box");
            menuItem = Content.Load<SpriteFont>("menuItem");
            gameOver = Content.Load<SpriteFont>("GameOver");

            #region Level Content
            for (int i = 0; i < platformListCopy.Count; i++)
            {
                platformListCopy[i].PlatformTexture = Content.Load<Texture2D>("Floor");
            }
            foreach (Floor floor in floorListCopy)
            {
                floor.FloorTexture = Content.Load<Texture2D>("Floor");
            }
            #endregion
            #region UI Context
            health = Content.Load<Texture2D>("health");
            healthLoss = Content.Load<Texture2D>("healthLoss");
            bossHealthPNG = Content.Load<Texture2D>("bossHealth");
            bg = Content.Load<Texture2D>("Paper");
            bg1 = Content.Load<Texture2D>("Paper1");
            bombIcon = Content.Load<Texture2D>("bombIcon");
            gunIcon = Content.Load<Texture2D>("gunIcon");
            railIcon = Content.Load<Texture2D>("railIcon");
            unusable = Content.Load<Texture2D>("unusable");
            healthTitle = Content.Load<Texture2D>("healthTitle");
            weaponsTitle = Content.Load<Texture2D>("weaponsTitle");
            bossHealthTitle = Content.Load<Texture2D>("bossHealthTitle");
            bracket = Content.Load<Texture2D>("bracket");
            #endregion
            #region Menu/Credits/Chalk Content
            menuScreen = Content.Load<Texture2D>("MenuScreen");
            chalk = Content.Load<Texture2D>("chalk");
            chalkDraw = Content.Load<Texture2D>("chalk");
            startGameImage = Content.Load<Texture2D>("startgame");
            startGameImageRed = Content.Load<Texture2D>("startgameRed");
            creditsImage = Content.Load<Texture2D>("credits");
            creditsImageRed = Content.Load<Texture2D>("creditsRed");
            controls = Content.Load<Texture2D>("controls");
            enemies = Content.Load<Texture2D>("enemies");
            #endregion
            #region Textures for Generic Bullets and Impact
            bam = Content.Load<Texture2D>("BAM");
            biff = Content.Load<Texture2D>("BIFF");
            pow = Content.Load<Texture2D>("POW");
            bzzt = Content.Load<Texture2D>("BZZT");
            zap = Content.Load<Texture2D>("ZAP");
            tesla = Content.Load<Texture2D>("tesla");
            dink = Content.Load<Texture2D>("dink");
            plink = Content.Load<Texture2D>("plink");
            nope = Content.Load<Texture2D>("nope");

            // Each effect array holds exactly three textures, matching the rando.Next(0, 3) index
            // used when impacts are created in Update.
            blasterEffects = new Texture2D[3];
            blasterEffects[0] = bam;
            blasterEffects[1] = biff;
            blasterEffects[2] = pow;

            railEffects = new Texture2D[3];
            railEffects[0] = bzzt;
            railEffects[1] = zap;
            railEffects[2] = tesla;

            nullEffects = new Texture2D[3];
            nullEffects[0] = dink;
            nullEffects[1] = plink;
            nullEffects[2] = nope;
            #endregion
            deathScreen = Content.Load<Texture2D>("deathscreenbg");
            gameOverSelector = Content.Load<Texture2D>("gamOverSelector");
            winScreenOverlay = Content.Load<Texture2D>("winScreenBG");
            #region Music
            bgmusic = Content.Load<Song>("MSM Theme");
            schoolsout = Content.Load<Song>("schoolsout");
            // The background song loops; Update starts it with Play, and the pause and death
            // handling pause and resume it.
            MediaPlayer.IsRepeating = true;
            #endregion
            #region Sound Effects
            pewpew = Content.Load<SoundEffect>("pewpew");
            victory = Content.Load<SoundEffect>("bossvictory");
            railgunRound = Content.Load<SoundEffect>("railgun");
            bombBlast = Content.Load<SoundEffect>("bomb");
            buzzer = Content.Load<SoundEffect>("Buzzer");
            rumble = Content.Load<SoundEffect>("buffer");
            #endregion
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// 
        /// Not required.
        /// 
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// This is called when the game should update itself.
        /// 
        /// Takes into account the states of the game (startscreen, playing, paused, dead, won, etc).
        /// If the player is on the start (main menu) screen, the program only uses mouse controls,
        /// which drive the chalk cursor.
        /// If the player is in the level, keyboard and mouse controls are both active.
        /// If the player is paused, the game's updates stop and a pause banner is shown.
        /// If the player is killed or kills the final boss of the level, the updates freeze and
        /// either the game over screen or the win screen is activated.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            #region Final Progress over state of the game; paused or playing
            // oldState must take the previous snapshot before the keyboard is read again; with
            // these two lines swapped both snapshots would match and singleKeyPress would never
            // return true.
            oldState = newState;
            newState = Keyboard.GetState();

            #region Time for Item Switching and UI Cues
            // While the bomb cools down unpaused, this counter runs 59 down to 0 and then wraps to 59.
            // Draw lowers the on-screen seconds when it sees 0 unpaused, so with the default fixed 60
            // updates per second, the timer shown drops by one every 60 frames. For example, from
            // 60 it takes 60 frames to reach 0, then 0 wraps through -1 to 59.
            if (aoe.CoolDownTimer != 0 && game_paused == false)
            {
                aoeSecondElapse--;
                if (aoeSecondElapse == -1)
                {
                    aoeSecondElapse = 59;
                }
            }
            else
            {
                aoeSecondElapse = 60;
            }

            // Same counter scheme for the railgun, so its label also drops one second per 60
            // updates while FireDelay is nonzero.
            if (rail.FireDelay != 0 && game_paused == false)
            {
                railSecondElapse--;
                if (railSecondElapse == -1)
                {
                    railSecondElapse = 59;
                }
            }
            else
            {
                railSecondElapse = 60;
            }
            #endregion
            #region When game is active
            // Level branch: intro screens, play, pause, game over and win; the menu branch is
            // further down.
            if (startGame == true)
            {
                #region Buzzer Timer
                // Runs before the pause checks, so the buzzer throttle keeps counting while
                // paused.
                if (buzzerPlayed)
                {
                    buzzerTimer++;
                    if (buzzerTimer > 100)
                    {
                        buzzerTimer = 0;
                        buzzerPlayed = false;
                    }
                }
                #endregion
                #region invulnerable time and debug
                // Counts down once per level update, paused or not, and stops at 0;
                // DecrementPlayerHealth checks for 0 and sets it back to 60.
                if (invulnerableTime >= 1)
                {
                    invulnerableTime -= 1;
                }
                #endregion
                #region Non-menu Game Pressed exiting, pausing, and activity check
                //if escape is pressed, end the program
                if ((newState.IsKeyDown(Keys.Escape )))
                {
                    // Escape exits only from the level branch; the menu branch does not check it.
                    Exit();
                }
                #region key press to toggle pause
                // P flips between play and pause, pausing and resuming the music with it.
                if (singleKeyPress(Keys.P))
                {
                    if (game_paused == true)
                    {
                        game_paused = false;
                        gameState = GAME_STATE.Game;
                        MediaPlayer.Resume();
                    }
                    else
                    {
                        game_paused = true;
                        gameState = GAME_STATE.PauseScreen;
                        MediaPlayer.Pause();
                    }
                }
                #endregion
                #region pause when out of focus
                // In the level branch, losing window focus forces the pause state on every update
                // the window is inactive; regaining focus does not unpause, so the player must
                // press P.
                if (!IsActive)
                {
                    gameState = GAME_STATE.PauseScreen;
                    game_paused = true;
                    MediaPlayer.Pause();
                }
                #endregion
                #region if game not pause and player alive
                // The pause flag is passed to the player object on every level update, even when
                // the world block below is skipped.
                player.Paused = game_paused;
                // The reticle follows the mouse even while paused or under an overlay screen.
                reticlepos = GetMousePos();
                // All movement, combat, AI and scrolling run only while the game is unpaused, the
                // player is alive, the level is not yet won and the controls and enemy screens are
                // gone. Otherwise the world freezes, but the menus below still respond.
                if (game_paused == false && player.IsPlayerAlive && levelWon == false && controlScreenActive == false && enemyScreenActive == false)
                {
                    // UpdatePlayer moves the player against the floors and platforms; X is clamped
                    // at 0 afterwards so the player never ends an update left of the screen.
                    player.UpdatePlayer(floorListCopy, platformListCopy);
                    if (player.PlayerPositionX < 0)
                    {
                        player.PlayerPositionX = 0;
                    }
                    // Keyboard input runs before firing, so a weapon switch made this update
                    // decides which weapon MouseClick uses.
                    KeyboardInput();
                    MouseClick(player.PlayerPosition, reticlepos, pewpew);
                    // Rail state is updated before the laser loop, so each hit test uses this
                    // update's laser positions.
                    rail.UpdateRail();
                    #region Railgun Effects
                    // Each laser is tested against basketballs, bats, footballers, tanks and
                    // bosses; hazards are not checked. A laser is not removed on a hit, so a
                    // regular enemy loses 5 health on every update a laser overlaps it.
                    for (int i = 0; i < rail.RailsLasers.Count; i++)
                    {
                        for (int j = 0; j < basketballEnemiesCopy.Count; j++)
                        {
                            if (basketballEnemiesCopy[j].EnemyPosition.Intersects(rail.RailsLasers[i].LaserPosition) &&
                                !basketballEnemiesCopy[j].EnemyDead)
                            {
                                basketballEnemiesCopy[j].EnemyHealth -= 5;
                                // Impact images land near the enemy's corner, offset by 0 to 49
                                // pixels on each axis with a random sign. For example, an enemy at
                                // 300,200 with randoX 20 added and randoY 10 subtracted gives an
                                // effect at 320,190.
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = basketballEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = basketballEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = basketballEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = basketballEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                // Picks one of the three rail impact images.
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(railEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        for (int j = 0; j < batEnemiesCopy.Count; j++)
                        {
                            if (batEnemiesCopy[j].EnemyPosition.Intersects(rail.RailsLasers[i].LaserPosition) &&
                                !batEnemiesCopy[j].EnemyDead)
                            {
                                batEnemiesCopy[j].EnemyHealth -= 5;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = batEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = batEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = batEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = batEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(railEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        for (int j = 0; j < footballerEnemiesCopy.Count; j++)
                        {
                            if (footballerEnemiesCopy[j].EnemyPosition.Intersects(rail.RailsLasers[i].LaserPosition) &&
                                !footballerEnemiesCopy[j].EnemyDead)
                            {
                                footballerEnemiesCopy[j].EnemyHealth -= 5;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = footballerEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = footballerEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = footballerEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = footballerEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(railEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        for (int j = 0; j < tankEnemiesCopy.Count; j++)
                        {
                            if (tankEnemiesCopy[j].EnemyPosition.Intersects(rail.RailsLasers[i].LaserPosition) &&
                                !tankEnemiesCopy[j].EnemyDead)
                            {
                                // A rail hit also switches the tank to attacking, which makes Draw
                                // show its ball.
                                tankEnemiesCopy[j].enemyAttacking = true;
                                tankEnemiesCopy[j].EnemyHealth -= 5;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = tankEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = tankEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = tankEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = tankEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(railEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        foreach (Gym_Boss boss in gymBossCopy)
                        {
                            // Boss rail hits are gated by HitByRail, set on the first damaging
                            // hit; nothing here clears it, so while it stays set further lasers
                            // pass through this boss without effect.
                            if (boss.BossPosition.Intersects(rail.RailsLasers[i].LaserPosition) && !boss.HitByRail)
                            {
                                // The boss takes rail damage, 10 per hit, only while on the ground
                                // with its footballer attack running; at other times the laser
                                // does nothing to it.
                                if (boss.BossOnGround && boss.Footballing)
                                {
                                    boss.AdjustBossHealth(-10);
                                    boss.BossGotHit = true;
                                    boss.HitByRail = true;
                                    Vector2 impactPos;
                                    Random rando = new Random();
                                    int randoX = rando.Next(0, 50);
                                    int randoY = rando.Next(0, 50);
                                    int randoPlusMinus = rando.Next(0, 2);
                                    int randoPlusMinus1 = rando.Next(0, 2);
                                    if (randoPlusMinus == 1)
                                    {
                                        impactPos.Y = boss.BossPosition.Y - randoY;
                                    }
                                    else
                                    {
                                        impactPos.Y = boss.BossPosition.Y + randoY;
                                    }
                                    if (randoPlusMinus1 == 1)
                                    {
                                        impactPos.X = boss.BossPosition.X + randoX;
                                    }
                                    else
                                    {
                                        impactPos.X = boss.BossPosition.X - randoX;
                                    }
                                    int randoImages = rando.Next(0, 3);
                                    CollisionEffect newEffect = new CollisionEffect(railEffects[randoImages], impactPos);
                                    effectList.Add(newEffect);
                                }
                            }
                        }

                        // Lasers are dropped past the right or bottom edge, more than 100 pixels
                        // above the top, left of 0, or once LaserVisible is false. i-- keeps the
                        // loop from skipping the laser that slides into the freed index.
                        if (rail.RailsLasers[i].LaserPosition.X > GraphicsDevice.Viewport.Width ||
                            rail.RailsLasers[i].LaserPosition.Y > GraphicsDevice.Viewport.Height ||
                            rail.RailsLasers[i].LaserPosition.Y < -100 ||
                            rail.RailsLasers[i].LaserPosition.X < 0 ||
                            rail.RailsLasers[i].LaserVisible == false)
                        {
                            rail.RailsLasers.Remove(rail.RailsLasers[i]);
                            i--;
                        }
                    }
                    #endregion
                    #region Effects from basic round
                    // Each bullet is moved first and then tested against every enemy list and
                    // boss; a hit hides it and the check at the end of the pass removes it in the
                    // same update.
                    for (int i = 0; i < bulletlist.Count; i++)
                    {
                        bulletlist[i].UpdateBullet();

                        #region Enemy Collision
                        for (int j = 0; j < basketballEnemiesCopy.Count; j++)
                        {
                            if (basketballEnemiesCopy[j].EnemyPosition.Intersects(bulletlist[i].GetBulletPos()) &&
                                                                    !basketballEnemiesCopy[j].EnemyDead)
                            {
                                // Blaster hits cost 1 health. The later lists do not check
                                // bulletVisible, so one bullet overlapping several enemies in the
                                // same update damages each of them.
                                basketballEnemiesCopy[j].EnemyHealth -= 1;
                                bulletlist[i].bulletVisible = false;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = basketballEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = basketballEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = basketballEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = basketballEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(blasterEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        for (int j = 0; j < batEnemiesCopy.Count; j++)
                        {
                            if (batEnemiesCopy[j].EnemyPosition.Intersects(bulletlist[i].GetBulletPos()) && !batEnemiesCopy[j].EnemyDead)
                            {
                                batEnemiesCopy[j].EnemyHealth -= 1;
                                bulletlist[i].bulletVisible = false;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = batEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = batEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = batEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = batEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(blasterEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        for (int j = 0; j < footballerEnemiesCopy.Count; j++)
                        {
                            if (footballerEnemiesCopy[j].EnemyPosition.Intersects(bulletlist[i].GetBulletPos()) && !footballerEnemiesCopy[j].EnemyDead)
                            {
                                footballerEnemiesCopy[j].EnemyHealth -= 1;
                                bulletlist[i].bulletVisible = false;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = footballerEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = footballerEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = footballerEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = footballerEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(blasterEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }

                        #region Big Guns damage enemies
                        // Any bullet hit sets the tank attacking and hides the bullet, but damage
                        // lands only when the tank's center X is left of the player's left edge.
                        // For example, a tank centered at 430 takes damage from a player at X 500
                        // and only shows a null effect to a player at X 300; at exactly equal
                        // values neither branch runs.
                        for (int j = 0; j < tankEnemiesCopy.Count; j++)
                        {
                            if (tankEnemiesCopy[j].EnemyPosition.Intersects(bulletlist[i].GetBulletPos()) && !tankEnemiesCopy[j].EnemyDead)
                            {
                                tankEnemiesCopy[j].enemyAttacking = true;

                                if (tankEnemiesCopy[j].EnemyPosition.Center.X > player.PlayerPosition.X)
                                {
                                    Vector2 impactPos;
                                    Random rando = new Random();
                                    int randoX = rando.Next(0, 50);
                                    int randoY = rando.Next(0, 50);
                                    int randoPlusMinus = rando.Next(0, 2);
                                    int randoPlusMinus1 = rando.Next(0, 2);
                                    if (randoPlusMinus == 1)
                                    {
                                        impactPos.Y = tankEnemiesCopy[j].EnemyPosition.Y - randoY;
                                    }
                                    else
                                    {
                                        impactPos.Y = tankEnemiesCopy[j].EnemyPosition.Y + randoY;
                                    }
                                    if (randoPlusMinus1 == 1)
                                    {
                                        impactPos.X = tankEnemiesCopy[j].EnemyPosition.X + randoX;
                                    }
                                    else
                                    {
                                        impactPos.X = tankEnemiesCopy[j].EnemyPosition.X - randoX;
                                    }
                                    int randoImages = rando.Next(0, 3);
                                    CollisionEffect newEffect = new CollisionEffect(nullEffects[randoImages], impactPos);
                                    effectList.Add(newEffect);
                                }

                                if (tankEnemiesCopy[j].EnemyPosition.Center.X < player.PlayerPosition.X)
                                {
                                    tankEnemiesCopy[j].EnemyHealth -= 1;
                                    Vector2 impactPos;
                                    Random rando = new Random();
                                    int randoX = rando.Next(0, 50);
                                    int randoY = rando.Next(0, 50);
                                    int randoPlusMinus = rando.Next(0, 2);
                                    int randoPlusMinus1 = rando.Next(0, 2);
                                    if (randoPlusMinus == 1)
                                    {
                                        impactPos.Y = tankEnemiesCopy[j].EnemyPosition.Y - randoY;
                                    }
                                    else
                                    {
                                        impactPos.Y = tankEnemiesCopy[j].EnemyPosition.Y + randoY;
                                    }
                                    if (randoPlusMinus1 == 1)
                                    {
                                        impactPos.X = tankEnemiesCopy[j].EnemyPosition.X + randoX;
                                    }
                                    else
                                    {
                                        impactPos.X = tankEnemiesCopy[j].EnemyPosition.X - randoX;
                                    }
                                    int randoImages = rando.Next(0, 3);
                                    CollisionEffect newEffect = new CollisionEffect(blasterEffects[randoImages], impactPos);
                                    effectList.Add(newEffect);
                                }
                                bulletlist[i].bulletVisible = false;
                            }
                        }

                        // Hazards absorb bullets without losing health, and the rail and bomb
                        // loops skip them, so no weapon here lowers a hazard's health.
                        for (int j = 0; j < hazardEnemiesCopy.Count; j++)
                        {
                            if (hazardEnemiesCopy[j].EnemyPosition.Intersects(bulletlist[i].GetBulletPos()) &&
                                !hazardEnemiesCopy[j].EnemyDead)
                            {
                                bulletlist[i].bulletVisible = false;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = hazardEnemiesCopy[j].EnemyPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = hazardEnemiesCopy[j].EnemyPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = hazardEnemiesCopy[j].EnemyPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = hazardEnemiesCopy[j].EnemyPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(nullEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }
                        #endregion
                        #region damage boss
                        // Bullets stop at a living boss; they deal 1 damage with a blaster image
                        // while it is on the ground and footballing, and show only a null image
                        // otherwise.
                        foreach (Gym_Boss boss in gymBossCopy)
                        {
                            if (boss.BossPosition.Intersects(bulletlist[i].GetBulletPos()) && !boss.BossDead)
                            {
                                if (boss.BossOnGround && boss.Footballing)
                                {
                                    boss.AdjustBossHealth(-1);
                                    boss.BossGotHit = true;
                                    Vector2 impactPos;
                                    Random rando = new Random();
                                    int randoX = rando.Next(0, 50);
                                    int randoY = rando.Next(0, 50);
                                    int randoPlusMinus = rando.Next(0, 2);
                                    int randoPlusMinus1 = rando.Next(0, 2);
                                    if (randoPlusMinus == 1)
                                    {
                                        impactPos.Y = boss.BossPosition.Y - randoY;
                                    }
                                    else
                                    {
                                        impactPos.Y = boss.BossPosition.Y + randoY;
                                    }
                                    if (randoPlusMinus1 == 1)
                                    {
                                        impactPos.X = boss.BossPosition.X + randoX;
                                    }
                                    else
                                    {
                                        impactPos.X = boss.BossPosition.X - randoX;
                                    }
                                    int randoImages = rando.Next(0, 3);
                                    CollisionEffect newEffect = new CollisionEffect(blasterEffects[randoImages], impactPos);
                                    effectList.Add(newEffect);
                                }
                                else
                                {
                                    Vector2 impactPos;
                                    Random rando = new Random();
                                    int randoX = rando.Next(0, 50);
                                    int randoY = rando.Next(0, 50);
                                    int randoPlusMinus = rando.Next(0, 2);
                                    int randoPlusMinus1 = rando.Next(0, 2);
                                    if (randoPlusMinus == 1)
                                    {
                                        impactPos.Y = boss.BossPosition.Y - randoY;
                                    }
                                    else
                                    {
                                        impactPos.Y = boss.BossPosition.Y + randoY;
                                    }
                                    if (randoPlusMinus1 == 1)
                                    {
                                        impactPos.X = boss.BossPosition.X + randoX;
                                    }
                                    else
                                    {
                                        impactPos.X = boss.BossPosition.X - randoX;
                                    }
                                    int randoImages = rando.Next(0, 3);
                                    CollisionEffect newEffect = new CollisionEffect(nullEffects[randoImages], impactPos);
                                    effectList.Add(newEffect);
                                }
                                bulletlist[i].bulletVisible = false;
                            }
                            // The boss's footballer absorbs bullets without taking damage, and
                            // this test runs whether or not the footballer attack is active; its
                            // rectangle starts at x 850, right of the view.
                            if (boss.FootballerPosition.Intersects(bulletlist[i].GetBulletPos()))
                            {
                                bulletlist[i].bulletVisible = false;
                                Vector2 impactPos;
                                Random rando = new Random();
                                int randoX = rando.Next(0, 50);
                                int randoY = rando.Next(0, 50);
                                int randoPlusMinus = rando.Next(0, 2);
                                int randoPlusMinus1 = rando.Next(0, 2);
                                if (randoPlusMinus == 1)
                                {
                                    impactPos.Y = boss.FootballerPosition.Y - randoY;
                                }
                                else
                                {
                                    impactPos.Y = boss.FootballerPosition.Y + randoY;
                                }
                                if (randoPlusMinus1 == 1)
                                {
                                    impactPos.X = boss.FootballerPosition.X + randoX;
                                }
                                else
                                {
                                    impactPos.X = boss.FootballerPosition.X - randoX;
                                }
                                int randoImages = rando.Next(0, 3);
                                CollisionEffect newEffect = new CollisionEffect(nullEffects[randoImages], impactPos);
                                effectList.Add(newEffect);
                            }
                        }
                        #endregion
                        #endregion
                        #region Remove shot after exiting left or right of screen
                        // Same removal rule as for lasers, applied at the end of each bullet's
                        // pass so a bullet that hit something this update is not drawn.
                        if (bulletlist[i].GetBulletPos().X > GraphicsDevice.Viewport.Width ||
                            bulletlist[i].GetBulletPos().Y > GraphicsDevice.Viewport.Height ||
                            bulletlist[i].GetBulletPos().Y < -100 ||
                            bulletlist[i].GetBulletPos().X < 0 ||
                            bulletlist[i].bulletVisible == false)
                        {
                            bulletlist.Remove(bulletlist[i]);
                            i--;
                        }
                        #endregion

                    }
                    #endregion
                    #region AoE Effect
                    // UpdateAoE advances the bomb. While AoEActive, every overlapping basketball,
                    // bat, footballer and tank loses 5 health per update, and each boss loses 20
                    // once, gated by HitByAoE and only while it is on the ground and footballing.
                    aoe.UpdateAoE();
                    if (aoe.AoEActive == true)
                    {
                        //if enemies are in blast radius, take health from enemies
                        for (int j = 0; j < basketballEnemiesCopy.Count; j++)
                        {
                            if (basketballEnemiesCopy[j].EnemyPosition.Intersects(aoe.AoEBlastRadius))
                            {
                                basketballEnemiesCopy[j].EnemyHealth -= 5;
                            }
                        }

                        for (int j = 0; j < batEnemiesCopy.Count; j++)
                        {
                            if (batEnemiesCopy[j].EnemyPosition.Intersects(aoe.AoEBlastRadius))
                            {
                                batEnemiesCopy[j].EnemyHealth -= 5;
                            }
                        }

                        for (int j = 0; j < footballerEnemiesCopy.Count; j++)
                        {
                            if (footballerEnemiesCopy[j].EnemyPosition.Intersects(aoe.AoEBlastRadius))
                            {
                                footballerEnemiesCopy[j].EnemyHealth -= 5;
                            }
                        }

                        for (int j = 0; j < tankEnemiesCopy.Count; j++)
                        {
                            if (tankEnemiesCopy[j].EnemyPosition.Intersects(aoe.AoEBlastRadius))
                            {
                                tankEnemiesCopy[j].EnemyHealth -= 5;
                            }
                        }

                        foreach (Gym_Boss boss in gymBossCopy)
                        {
                            if (boss.BossPosition.Intersects(aoe.AoEBlastRadius) && !boss.HitByAoE)
                            {
                                if (boss.BossOnGround && boss.Footballing)
                                {
                                    boss.AdjustBossHealth(-20);
                                    boss.BossGotHit = true;
                                    boss.HitByAoE = true;
                                }
                            }
                        }
                    }
                    #endregion
                    #endregion
                    #region Update Visual Effects
                    // Effects advance and vanish here; i-- after Remove keeps the next effect from
                    // being skipped.
                    for (int i = 0; i < effectList.Count; i++)
                    {
                        effectList[i].UpdateEffect();
                        if (effectList[i].IsVisible == false)
                        {
                            effectList.Remove(effectList[i]);
                            i--;
                        }
                    }
                    #endregion
                    #region Check to see if player alive
                    // This block runs only while the player was alive at its start, so the check
                    // catches a death earlier in this update and empties the hearts.
                    if (!player.IsPlayerAlive)
                    {
                        KillPlayer();
                    }
                    #endregion
                    #region Player hit collision
                    // Contact damage: each overlapping living enemy calls PlayerIsHit(1) on every
                    // update the overlap lasts and flags decrement for the next Draw;
                    // DecrementPlayerHealth decides how fast hearts actually drop.
                    foreach (Enemy enemy in basketballEnemiesCopy)
                    {
                        if (player.PlayerPosition.Intersects(enemy.EnemyPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                    }
                    foreach (Enemy enemy in batEnemiesCopy)
                    {
                        if (player.PlayerPosition.Intersects(enemy.EnemyPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                    }
                    foreach (Enemy enemy in footballerEnemiesCopy)
                    {
                        if (player.PlayerPosition.Intersects(enemy.EnemyPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                    }
                    foreach (Enemy enemy in tankEnemiesCopy)
                    {
                        if (player.PlayerPosition.Intersects(enemy.EnemyPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                        // Tank and hazard projectile rectangles hurt the player whenever their
                        // owner is alive.
                        if (player.PlayerPosition.Intersects(enemy.EnemyBulletPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                    }
                    foreach (Enemy enemy in hazardEnemiesCopy)
                    {
                        if (player.PlayerPosition.Intersects(enemy.EnemyPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                        if (player.PlayerPosition.Intersects(enemy.EnemyBulletPosition) &&
                            !enemy.EnemyDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                    }
                    foreach (Gym_Boss boss in gymBossCopy)
                    {
                        if (player.PlayerPosition.Intersects(boss.BossPosition) &&
                            !boss.BossDead)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                        // Boss attacks hurt only while the boss is on the ground and the matching
                        // attack is active; each weight costs 2, every other hit 1.
                        if (player.PlayerPosition.Intersects(boss.DodgeBallPosition) &&
                            boss.bossOnGround == true && boss.bossAttackDballs == true)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                        if (player.PlayerPosition.Intersects(boss.Weight1Position) &&
                            boss.Weighting == true && boss.bossOnGround == true)
                        {
                            player.PlayerIsHit(2);
                            decrement = true;
                            increment = false;
                        }
                        if (player.PlayerPosition.Intersects(boss.Weight2Position) &&
                            boss.Weighting == true && boss.bossOnGround == true)
                        {
                            player.PlayerIsHit(2);
                            decrement = true;
                            increment = false;
                        }
                        if (player.PlayerPosition.Intersects(boss.Weight3Position) &&
                            boss.Weighting == true && boss.bossOnGround == true)
                        {
                            player.PlayerIsHit(2);
                            decrement = true;
                            increment = false;
                        }
                        if (player.PlayerPosition.Intersects(boss.FootballerPosition) &&
                            boss.bossOnGround == true && boss.Footballing == true)
                        {
                            player.PlayerIsHit(1);
                            decrement = true;
                            increment = false;
                        }
                    }
                    #endregion
                    #region Animation for Enemies and Player
                    // The player animation takes the facing and idle flags KeyboardInput set this
                    // update.
                    player.UpdateAnimation(gameTime, facingLeft, playerIdle);
                    for (int i = 0; i < batEnemiesCopy.Count; i++)
                    {
                        batEnemiesCopy[i].UpdateEnemyAnimation(gameTime);
                    }
                    for (int i = 0; i < tankEnemiesCopy.Count; i++)
                    {
                        tankEnemiesCopy[i].UpdateEnemyAnimation(gameTime);
                    }
                    for (int i = 0; i < basketballEnemiesCopy.Count; i++)
                    {
                        basketballEnemiesCopy[i].UpdateEnemyAnimation(gameTime);
                    }
                    for (int i = 0; i < footballerEnemiesCopy.Count; i++)
                    {
                        footballerEnemiesCopy[i].UpdateEnemyAnimation(gameTime);
                    }
                    for (int i = 0; i < gymBossCopy.Count; i++)
                    {
                        gymBossCopy[i].UpdateEnemyAnimation(gameTime);
                    }
                    #endregion
                    #region Enemy AI
                    // Only living enemies act; bats and tanks receive the player's rectangle, and
                    // tanks, basketballs and footballers receive the floors and platforms.
                    for (int i = 0; i < batEnemiesCopy.Count; i++)
                    {
                        if (!batEnemiesCopy[i].EnemyDead)
                        {
                            batEnemiesCopy[i].Bat(player.PlayerPosition, gameTime);
                        }
                    }

                    for (int i = 0; i < tankEnemiesCopy.Count; i++)
                    {
                        if (!tankEnemiesCopy[i].EnemyDead)
                        {
                            tankEnemiesCopy[i].Tank(player.PlayerPosition, gameTime, floorListCopy, platformListCopy);
                        }
                    }

                    for (int i = 0; i < basketballEnemiesCopy.Count; i++)
                    {
                        if (!basketballEnemiesCopy[i].EnemyDead)
                        {
                            basketballEnemiesCopy[i].Basketball(floorListCopy, platformListCopy);
                        }
                    }

                    for (int i = 0; i < footballerEnemiesCopy.Count; i++)
                    {
                        if (!footballerEnemiesCopy[i].EnemyDead)
                        {
                            footballerEnemiesCopy[i].Footballer(floorListCopy, platformListCopy);
                        }
                    }

                    for (int i = 0; i < hazardEnemiesCopy.Count; i++)
                    {
                        if (!hazardEnemiesCopy[i].EnemyDead)
                        {
                            hazardEnemiesCopy[i].Hazard();
                        }
                    }
                    #endregion
                    #region Boss AI and Win State
                    // A boss acts only once scrolling brings its X below 800. While it acts and
                    // edgeCopy is above 800, the world also scrolls every update without player
                    // input, until edgeCopy reaches 800.
                    for (int i = 0; i < gymBossCopy.Count; i++)
                    {
                        if (!gymBossCopy[i].BossDead && gymBossCopy[i].BossPosX < 800)
                        {
                            gymBossCopy[i].BossBehavior(floorListCopy, gameTime);
                            if (edgeCopy > 800)
                            {
                                ScrollBackgroundRight();
                            }
                        }
                        // Any dead boss wins the level; the win branch below then pauses the game.
                        if (gymBossCopy[i].BossDead)
                        {
                            levelWon = true;
                        }
                    }
                    #endregion
                    #region Enable Background Music
                    // When songisplaying is false, a paused MediaPlayer is resumed; otherwise
                    // bgmusic is played from the start and the flag is set.
                    if (!songisplaying)
                    {
                        if (MediaPlayer.State == MediaState.Paused)
                        {
                            MediaPlayer.Resume();
                        }
                        else
                        {
                            MediaPlayer.Play(bgmusic);
                            songisplaying = true;
                        }
                    }
                    #endregion
                }
                // Death moves to the game-over screen once: setting game_paused keeps this from
                // firing again, and the music is paused and marked as not playing.
                if (game_paused == false && player.IsPlayerAlive == false)
                {
                    game_paused = true;
                    gameState = GAME_STATE.GameOverScreen;
                    MediaPlayer.Pause();
                    songisplaying = false;
                }
                #endregion
                #region Toggling selection of game over screen options
                if (gameState == GAME_STATE.GameOverScreen)
                {
                    // Left/A and Right/D both just swap the highlight between the two options.
                    // Once one singleKeyPress returns true, later checks in the same update return
                    // false, so pressing both keys together swaps only once.
                    if (singleKeyPress(Keys.Left) || singleKeyPress(Keys.A))
                    {
                        if (gameOverState == GAME_OVER_STATE.YesHighlighted)
                        {
                            gameOverState = GAME_OVER_STATE.NoHighlighted;
                            gameOverSelection = new Vector2(550, 300);
                        }
                        else if (gameOverState == GAME_OVER_STATE.NoHighlighted)
                        {
                            gameOverState = GAME_OVER_STATE.YesHighlighted;
                            gameOverSelection = new Vector2(150, 300);
                        }
                    }

                    if (singleKeyPress(Keys.Right) || singleKeyPress(Keys.D))
                    {
                        if (gameOverState == GAME_OVER_STATE.YesHighlighted)
                        {
                            gameOverState = GAME_OVER_STATE.NoHighlighted;
                            gameOverSelection = new Vector2(550, 300);
                        }
                        else if (gameOverState == GAME_OVER_STATE.NoHighlighted)
                        {
                            gameOverState = GAME_OVER_STATE.YesHighlighted;
                            gameOverSelection = new Vector2(150, 300);
                        }
                    }

                    // Continue: ResetLevel runs first and may set the boss checkpoint, then
                    // health, position, weapon cooldowns and the boss health flag are restored,
                    // while the selected weapon is kept. gymBossCopy[0] requires at least one
                    // boss.
                    if (gameOverState == GAME_OVER_STATE.YesHighlighted && singleKeyPress(Keys.Enter))
                    {
                        ResetLevel();
                        // Both the player's own health and the heart count go back to 12, and the
                        // player restarts at 100,340, 40 pixels higher than the Initialize
                        // position.
                        player.PlayerHealth = 12;
                        player.IsPlayerAlive = true;
                        PlayerTotalHealth = 12;
                        player.PlayerPosition = new Rectangle(100, 340, 40, 80);
                        gameState = GAME_STATE.Game;
                        game_paused = false;
                        aoe.CanDetonate = true;
                        rail.CanFireRail = true;
                        rail.FireDelay = 0;
                        aoe.CoolDownTimer = 0;
                        gymBossCopy[0].IsBossHealthIntialized = false;
                    }
                    // Quit clears the checkpoint, and the boss delay that would set it again, before
                    // ResetLevel, so the next game restarts the whole level rather than the boss fight.
                    if (gameOverState == GAME_OVER_STATE.NoHighlighted && singleKeyPress(Keys.Enter))
                    {
                        startGame = false;
                        menu = true;
                        MediaPlayer.Stop();
                        songisplaying = false;
                        bossCheckPoint = false;
                        gymBossCopy[0].BossDelay = 2.0f;
                        ResetLevel();
                        player.PlayerHealth = 12;
                        player.IsPlayerAlive = true;
                        PlayerTotalHealth = 12;
                        player.PlayerPosition = new Rectangle(100, 340, 40, 80);
                        gameState = GAME_STATE.Game;
                        game_paused = false;
                        gunState = GUN_STATE.Blaster;
                        aoe.CanDetonate = true;
                        rail.CanFireRail = true;
                        rail.FireDelay = 0;
                        aoe.CoolDownTimer = 0;
                        gymBossCopy[0].IsBossHealthIntialized = false;
                    }
                }
                #endregion
                #region when level completed state is true
                // The win screen re-pauses every update. Enter is read with IsKeyDown, so a key
                // already held counts, unlike the game-over choices.
                if (levelWon)
                {
                    game_paused = true;
                    if (newState.IsKeyDown(Keys.Enter))
                    {
                        menu = true;
                        startGame = false;
                        bossCheckPoint = false;
                        // BossDelay is raised before ResetLevel so the zero check there does not
                        // set the checkpoint again.
                        gymBossCopy[0].BossDelay = 2.0f;
                        ResetLevel();
                        player.PlayerHealth = 12;
                        PlayerTotalHealth = 12;
                        player.PlayerPosition = new Rectangle(100, 340, 40, 80);
                        MediaPlayer.Stop();
                        songisplaying = false;
                        gameState = GAME_STATE.Game;
                        game_paused = false;
                        aoe.CanDetonate = true;
                        rail.CanFireRail = true;
                        rail.FireDelay = 0;
                        aoe.CoolDownTimer = 0;
                        gunState = GUN_STATE.Blaster;
                        levelWon = false;
                    }
                }
                #endregion
            }
            #endregion
            #region When Game State is main menu
            else
            {
                // Menu: hover flags come from fixed boxes around the two button images; a click
                // inside the Start box opens the controls screen and switches to the level branch,
                // while a click on Credits leaves the flags as they were.
                if (menu)
                {
                    reticlepos = GetMousePos();
                    menuMouse = Mouse.GetState();
                    // Clears any win left over so the next run starts without the win overlay.
                    levelWon = false;

                    if (reticlepos.X >= 560 && reticlepos.X <= 690 && reticlepos.Y >= 265 && reticlepos.Y <= 290)
                    {
                        isStartSelected = true;
                    }
                    else
                    {
                        isStartSelected = false;
                    }

                    if (reticlepos.X >= 610 && reticlepos.X <= 710 && reticlepos.Y >= 325 && reticlepos.Y <= 350)
                    {
                        isCreditsSelected = true;
                    }
                    else
                    {
                        isCreditsSelected = false;
                    }

                    // The raw button state is read, so holding the button while the cursor enters
                    // the Start box also starts the game.
                    if (menuMouse.LeftButton == ButtonState.Pressed && reticlepos.X >= 560 && reticlepos.X <= 690 && reticlepos.Y >= 265 && reticlepos.Y <= 290)
                    {
                        menu = false;
                        controlScreenActive = true;
                        startGame = true;
                        credits = false;
                    }
                    else if (menuMouse.LeftButton == ButtonState.Pressed && reticlepos.X >= 610 && reticlepos.X <= 710 && reticlepos.Y >= 325 && reticlepos.Y <= 350)
                    {
                        menu = true;
                        startGame = false;
                        credits = false;

                    }
                }
            }
            #endregion
            #endregion
            #region Controls and Enemy screen after pressing a button
            // Enter steps from the controls screen to the enemy screen and from there into play.
            // Because a true singleKeyPress copies newState into oldState, the second check fails
            // in the same update, so one Enter press advances only one screen.
            if (controlScreenActive && singleKeyPress(Keys.Enter))
            {
                controlScreenActive = false;
                enemyScreenActive = true;
            }
            if (enemyScreenActive && singleKeyPress(Keys.Enter))
            {
                enemyScreenActive = false;
                // startGame is already true from the Start click; clearing the screen flag is what
                // lets the world update.
                startGame = true;
            }
            #endregion
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// 
        /// Takes into account game state if game should draw main menu graphics, credits, game, game over screen, or start game screen
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.White);

            #region When start game activated
            // Level view, drawn back to front in one sprite batch: backgrounds, shots and blast,
            // terrain, enemies, boss, impact effects, hearts, pause banner, HUD, player, overlays
            // and finally the reticle.
            if (startGame)
            {
                spriteBatch.Begin();
                #region Level Image Backgrounds for with UI and enemies
                #region Background
                // Both paper sheets are drawn at fixed positions; this class never moves bgPos or
                // bg1Pos.
                spriteBatch.Draw(bg, bgPos, Microsoft.Xna.Framework.Color.GhostWhite);
                spriteBatch.Draw(bg1, bg1Pos, Microsoft.Xna.Framework.Color.GhostWhite);
                #endregion

                // Hidden bullets are skipped, though Update removes them before Draw runs.
                foreach (Bullet bullet1 in bulletlist)
                {
                    if (bullet1.bulletVisible)
                    {
                        spriteBatch.Draw(bullet, bullet1.GetBulletPos(), Color.White);
                    }
                }
                foreach (Laser laser in rail.RailsLasers)
                {
                    spriteBatch.Draw(rail.RailgunRail, laser.LaserPosition, Color.White);
                }
                if (aoe.AoEActive == true)
                {
                    spriteBatch.Draw(aoe.AoEBlast, aoe.AoEBlastRadius, Color.White);
                }
                foreach (Floor floor in floorListCopy)
                {
                    spriteBatch.Draw(floor.FloorTexture, floor.FloorPos, Microsoft.Xna.Framework.Color.White);
                }
                for (int i = 0; i < platformListCopy.Count; i++)
                {
                    spriteBatch.Draw(platformListCopy[i].PlatformTexture, platformListCopy[i].PlatformPos, Microsoft.Xna.Framework.Color.White);
                }
                // Only living enemies whose OnScreen is true are drawn, each kind through its own
                // animate method and frame values.
                for (int i = 0; i < batEnemiesCopy.Count; i++)
                {
                    if (!batEnemiesCopy[i].EnemyDead && batEnemiesCopy[i].OnScreen)
                    {
                        batEnemiesCopy[i].animateBat(3, 80, spriteBatch);
                    }
                }
                for (int i = 0; i < tankEnemiesCopy.Count; i++)
                {
                    if (!tankEnemiesCopy[i].EnemyDead && tankEnemiesCopy[i].OnScreen)
                    {
                        tankEnemiesCopy[i].animateTank(3, 100, spriteBatch);
                        // The tank's ball is drawn only while the tank is attacking, which a
                        // bullet or rail hit switches on.
                        if (tankEnemiesCopy[i].enemyAttacking)
                        {
                            spriteBatch.Draw(tankEnemiesCopy[i].EnemyBulletTexture, tankEnemiesCopy[i].EnemyBulletPosition, Color.White);
                        }
                    }
                }
                for (int i = 0; i < basketballEnemiesCopy.Count; i++)
                {
                    if (!basketballEnemiesCopy[i].EnemyDead && basketballEnemiesCopy[i].OnScreen)
                    {
                        basketballEnemiesCopy[i].animateBall(spriteBatch);
                    }
                }
                for (int i = 0; i < footballerEnemiesCopy.Count; i++)
                {
                    if (!footballerEnemiesCopy[i].EnemyDead && footballerEnemiesCopy[i].OnScreen)
                    {
                        footballerEnemiesCopy[i].animateFootball(3, 85, spriteBatch);
                    }
                }
                for (int i = 0; i < hazardEnemiesCopy.Count; i++)
                {
                    if (!hazardEnemiesCopy[i].EnemyDead && hazardEnemiesCopy[i].OnScreen)
                    {
                        hazardEnemiesCopy[i].animateHazard(spriteBatch);

                        // A hazard's projectile is drawn whenever the hazard is.
                        spriteBatch.Draw(hazardEnemiesCopy[i].EnemyBulletTexture, hazardEnemiesCopy[i].EnemyBulletPosition, Color.White);
                    }
                }
                for (int i = 0; i < gymBossCopy.Count; i++)
                {
                    // The boss title, health bar and attacks appear only while the boss is alive
                    // and its X is below 800, the same condition that lets it act in Update.
                    if (!gymBossCopy[i].BossDead && gymBossCopy[i].BossPosX < 800)
                    {
                        spriteBatch.Draw(bossHealthTitle, bossTitlePosition, Color.White);
                        gymBossCopy[i].DrawBossHealth(bossHealthPNG, spriteBatch);
                        gymBossCopy[i].animateBoss(3, 200, spriteBatch);
                        if (gymBossCopy[i].ballTossed)
                        {
                            spriteBatch.Draw(gymBossCopy[i].DodgeBallTexture, gymBossCopy[i].DodgeBallPosition, Color.White);
                        }
                        if (gymBossCopy[i].Footballing)
                        {
                            gymBossCopy[i].animateFootballer(3, 85, spriteBatch);
                        }
                        if (gymBossCopy[i].Weighting && gymBossCopy[i].BossOnGround)
                        {
                            spriteBatch.Draw(gymBossCopy[i].WeightTexture, gymBossCopy[i].Weight1Position, Color.White);
                            spriteBatch.Draw(gymBossCopy[i].WeightTexture, gymBossCopy[i].Weight2Position, Color.White);
                            spriteBatch.Draw(gymBossCopy[i].WeightTexture, gymBossCopy[i].Weight3Position, Color.White);
                        }
                    }
                }
                for (int i = 0; i < effectList.Count; i++)
                {
                    spriteBatch.Draw(effectList[i].EffectImage, effectList[i].EffectPosition, Color.White);
                }
                // All 12 empty hearts are drawn first so the full hearts drawn next cover them
                // from the left, leaving the lost ones showing.
                for (int i = 0; i < 12; i++)
                {
                    spriteBatch.Draw(healthLoss, healthBarLoss[i], Color.White);
                }
                // Heart loss happens here: on the Draw after a hit, DecrementPlayerHealth runs
                // once before the bar is drawn, so hearts drop only as often as frames are drawn.
                if (increment == true)
                {
                    DrawHealthBar();
                    decrement = false;
                }
                else if (decrement == true)
                {
                    // DecrementPlayerHealth lowers PlayerTotalHealth by at most one per call,
                    // whatever the argument.
                    DecrementPlayerHealth(-1);
                    DrawHealthBar();
                    increment = true;
                }
                if (gameState == GAME_STATE.PauseScreen)
                {
                    spriteBatch.DrawString(menuItem, "GAME PAUSED", pauseLocation, Color.Red);
                }
                #endregion
                #region UI Images
                spriteBatch.Draw(healthTitle, healthTitlePosition, Microsoft.Xna.Framework.Color.White);
                spriteBatch.Draw(weaponsTitle, weaponsTitlePosition, Microsoft.Xna.Framework.Color.White);

                spriteBatch.Draw(gunIcon, gunIconPosition, Color.White);
                // The seconds label is lowered here in Draw rather than in Update, never while paused.
                // It therefore counts correctly only while Draw runs once per Update.
                if (aoe.CoolDownTimer != 0)
                {
                    // While the bomb cools down its icon is replaced by the unusable image with
                    // the seconds left; once CoolDownTimer is 0 the icon returns and the label
                    // resets to 60 for the next cooldown.
                    spriteBatch.Draw(unusable, bombIconPosition, Color.White);
                    spriteBatch.DrawString(debugbox, (aoeTimer + "s"), aoeTimerPosition, Color.Black);
                    if (aoeSecondElapse == 0 && game_paused == false)
                    {
                        aoeTimer--;
                    }
                }
                else
                {
                    spriteBatch.Draw(bombIcon, bombIconPosition, Color.White);
                    if (aoeTimer != 60)
                    {
                        aoeTimer = 60;
                    }
                }

                if (rail.FireDelay != 0)
                {
                    // The railgun uses the same scheme with a 15-second label.
                    spriteBatch.Draw(unusable, railIconPosition, Color.White);
                    spriteBatch.DrawString(debugbox, (railTimer + "s"), railTimerPosition, Color.Black);
                    if (railSecondElapse == 0 && game_paused == false)
                    {
                        railTimer--;
                    }
                }
                else
                {
                    spriteBatch.Draw(railIcon, railIconPosition, Color.White);
                    if (railTimer != 15)
                    {
                        railTimer = 15;
                    }
                }

                // One bracket marks the selected weapon's icon.
                if (gunState == GUN_STATE.Blaster)
                {
                    spriteBatch.Draw(bracket, bracketPosition1, Color.White);
                }
                else if (gunState == GUN_STATE.Railgun)
                {
                    spriteBatch.Draw(bracket, bracketPosition2, Color.White);
                }
                else if (gunState == GUN_STATE.AoE)
                {
                    spriteBatch.Draw(bracket, bracketPosition3, Color.White);
                }
                #endregion
                #region Player and Gun for player
                // The player is drawn over the HUD, then the gun aimed at the reticle; each weapon
                // passes its own first value to DrawGun.
                player.playerWalk(100, spriteBatch);
                if (gunState == GUN_STATE.Railgun)
                {
                    player.DrawGun(100, reticlepos, spriteBatch);
                }
                else if (gunState == GUN_STATE.Blaster)
                {
                    player.DrawGun(0, reticlepos, spriteBatch);
                }
                else if (gunState == GUN_STATE.AoE)
                {
                    player.DrawGun(200, reticlepos, spriteBatch);
                }
                #endregion
                #region Game Over Screen Selection and Options
                // Game-over overlay over the whole view; the Yes and No labels sit above the
                // selector, which is drawn at x 150 or 550.
                if (gameState == GAME_STATE.GameOverScreen)
                {
                    spriteBatch.Draw(deathScreen, gameOverBgRectangle, Color.White);
                    spriteBatch.DrawString(gameOver, "Game Over", new Vector2(275, 70), Color.Red);
                    spriteBatch.DrawString(gameOver, "Continue?", new Vector2(275, 140), Color.Red);
                    spriteBatch.DrawString(menuItem, "Yes", new Vector2(175, 240), Color.Red);
                    spriteBatch.DrawString(menuItem, "No", new Vector2(575, 240), Color.Red);
                    spriteBatch.Draw(gameOverSelector, gameOverSelection, Color.White);
                    spriteBatch.DrawString(menuItem, "A/D or arrows to select, [Enter] to confirm", new Vector2(25, 340), Color.Red);
                }
                #endregion
                #region Win State Options
                // Win overlay, drawn over the frozen level until Enter is pressed.
                if (levelWon)
                {
                    spriteBatch.Draw(winScreenOverlay, winScreenRectangle, Color.White);
                    spriteBatch.DrawString(gameOver, "You Win!", new Vector2(275, 70), Color.Red);
                    spriteBatch.DrawString(gameOver, "Thanks for playing!", new Vector2(125, 140), Color.Red);
                    spriteBatch.DrawString(menuItem, "Press [Enter] to return to title screen", new Vector2(75, 340), Color.Red);
                }
                #endregion
                #region Control Screen at beginning
                // Intro screens are drawn over the level, which stays frozen beneath them because
                // Update skips the world while they are active.
                if (controlScreenActive)
                {
                    spriteBatch.Draw(controls, ControlScreenRectangle, Color.White);
                    spriteBatch.DrawString(menuItem, "Press [Enter] to Continue", new Vector2(200, 420), Color.Black);
                }
                #endregion
                #region Enemy Screen at beginning
                if (enemyScreenActive)
                {
                    spriteBatch.Draw(enemies, EnemyScreenRectangle, Color.White);
                    spriteBatch.DrawString(menuItem, "Press [Enter] to Continue", new Vector2(200, 420), Color.Black);
                }
                #endregion

                // The reticle is drawn last so it stays above every overlay.
                spriteBatch.Draw(reticle, reticlepos, Microsoft.Xna.Framework.Color.White);
                spriteBatch.End();
            }
            #endregion
            #region When in the menu or credits
            else
            {
                // Menu: background, the two buttons in plain or red by the hover flags, the chalk
                // cursor, then the chalk trail.
                if (menu)
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(menuScreen, menuLocation, Color.White);
                    if (isStartSelected)
                    {
                        spriteBatch.Draw(startGameImageRed, startGameLocation, Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(startGameImage, startGameLocation, Color.White);
                    }
                    if (isCreditsSelected)
                    {
                        spriteBatch.Draw(creditsImageRed, creditsLocation, Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(creditsImage, creditsLocation, Color.White);
                    }
                    spriteBatch.Draw(chalk, reticlepos, Color.White);
                    // While the left button is held inside the board, x 35 to 755 and y 24 to 392
                    // exclusive, each Draw adds one point offset 4 right and 18 down from the
                    // cursor; a cursor at 100,100 adds 104,118. mousePosition holds the value
                    // GetMousePos left in the last Update.
                    if (mouseStateCurrent.LeftButton == ButtonState.Pressed &&
                        mousePosition.Y > (24) && mousePosition.Y < (392) &&
                        mousePosition.X > (35) && mousePosition.X < (755))
                    {
                        chalkPositionsList.Add(new Vector2(mousePosition.X + 4, mousePosition.Y + 18));
                    }
                    // Every stored point draws the 2 by 2 chalk patch, so the trail grows with
                    // each frame the button is held and stays from then on.
                    for (int i = 0; i < chalkPositionsList.Count; i++)
                    {
                        spriteBatch.Draw(chalkDraw, chalkPositionsList[i], chalkDrawSection, Color.White);
                    }
                    spriteBatch.End();
                }
            }
            #endregion
            base.Draw(gameTime);
        }

        /// <summary>
        /// The full map won't fit on the background, so as the player moves forward
        /// the level objects are shifted left with the background
        /// </summary>
        private void ScrollBackgroundRight()
        {
            // Called from KeyboardInput when the player walks right from x 350 or beyond, and on
            // each update by an active boss, both only while edgeCopy is above 800.
            player.ScrollPlayer();
            // scrolled sums the player's movement so ResetLevel can undo the shift, while edgeCopy
            // drops by a fixed 5 per call whatever PlayerMovement is.
            scrolled += player.PlayerMovement;
            edgeCopy -= 5;
            // Living enemies shift left by PlayerMovement; dead ones are skipped and keep their
            // old X. Bats and basketballs also shift EnemyStartPosX, and tanks and hazards shift
            // their projectile X with them.
            for (int i = 0; i < batEnemiesCopy.Count; i++)
            {
                if (!batEnemiesCopy[i].EnemyDead)
                {
                    batEnemiesCopy[i].EnemyPositionX -= player.PlayerMovement;
                    batEnemiesCopy[i].EnemyStartPosX -= player.PlayerMovement;
                }
            }
            for (int i = 0; i < tankEnemiesCopy.Count; i++)
            {
                if (!tankEnemiesCopy[i].EnemyDead)
                {
                    tankEnemiesCopy[i].EnemyPositionX -= player.PlayerMovement;
                    tankEnemiesCopy[i].EnemyBulletPositionX -= player.PlayerMovement;
                }
            }
            for (int i = 0; i < basketballEnemiesCopy.Count; i++)
            {
                if (!basketballEnemiesCopy[i].EnemyDead)
                {
                    basketballEnemiesCopy[i].EnemyPositionX -= player.PlayerMovement;
                    basketballEnemiesCopy[i].EnemyStartPosX -= player.PlayerMovement;
                }
            }
            for (int i = 0; i < footballerEnemiesCopy.Count; i++)
            {
                if (!footballerEnemiesCopy[i].EnemyDead)
                {
                    footballerEnemiesCopy[i].EnemyPositionX -= player.PlayerMovement;
                }
            }
            for (int i = 0; i < hazardEnemiesCopy.Count; i++)
            {
                if (!hazardEnemiesCopy[i].EnemyDead)
                {
                    hazardEnemiesCopy[i].EnemyPositionX -= player.PlayerMovement;
                    hazardEnemiesCopy[i].EnemyBulletPositionX -= player.PlayerMovement;
                }
            }
            // Bosses move with the world even before they act, which is how their X falls below
            // 800 and activates them.
            for (int i = 0; i < gymBossCopy.Count; i++)
            {
                if (!gymBossCopy[i].BossDead)
                {
                    gymBossCopy[i].BossPosX -= player.PlayerMovement;
                }
            }
            // Platforms and floors move by their own UpdatePos rather than by PlayerMovement here.
            for (int i = 0; i < platformListCopy.Count; i++)
            {
                platformListCopy[i].UpdatePos();
            }
            for (int i = 0; i < floorListCopy.Count; i++)
            {
                floorListCopy[i].UpdatePos();
            }
        }
        #region GetInput
        /// <summary>
        /// Written for taking input from user to situationally decide which
        /// way the player should be traveling. If user is on ground,
        /// then they can jump, and they can move left and right. The player faces left or right
        /// depending on the last direction pressed.
        /// Gun state is in here too, which allows the player to switch weapons
        /// with Q/E or the number keys.
        /// </summary>
        private void KeyboardInput()
        {
            #region Weapons
            // Re-reads the keyboard without touching oldState, so singleKeyPress here still
            // compares against the previous update.
            newState = Keyboard.GetState();
            // Q and E cycle the weapon in opposite directions; after the first true
            // singleKeyPress, any later one in this update is false, so pressing Q and E together
            // moves only one step.
            if (singleKeyPress(Keys.Q))
            {
                #region Cycle Weapons Back
                if (gunState == GUN_STATE.Blaster)
                {
                    gunState = GUN_STATE.AoE;
                }
                else if (gunState == GUN_STATE.Railgun)
                {
                    gunState = GUN_STATE.Blaster;
                }
                else if (gunState == GUN_STATE.AoE)
                {
                    gunState = GUN_STATE.Railgun;
                }
                #endregion
            }
            if (singleKeyPress(Keys.E))
            {
                #region Cycle Weapons Forward
                if (gunState == GUN_STATE.Blaster)
                {
                    gunState = GUN_STATE.Railgun;
                }
                else if (gunState == GUN_STATE.Railgun)
                {
                    gunState = GUN_STATE.AoE;
                }
                else if (gunState == GUN_STATE.AoE)
                {
                    gunState = GUN_STATE.Blaster;
                }
                #endregion
            }
            // Number keys 1 to 3 pick a weapon directly.
            if (singleKeyPress(Keys.D1))
            {
                gunState = GUN_STATE.Blaster;
            }
            if (singleKeyPress(Keys.D2))
            {
                gunState = GUN_STATE.Railgun;
            }
            if (singleKeyPress(Keys.D3))
            {
                gunState = GUN_STATE.AoE;
            }
            #endregion
            #region Move Directions
            // Idle unless a horizontal move below runs this update.
            playerIdle = true;
            // A jump needs a fresh press of W, Up or Space while onGround; holding the key does
            // not jump again.
            if ((singleKeyPress(Keys.W) || singleKeyPress(Keys.Up) || singleKeyPress(Keys.Space)) && player.onGround)
            {
                player.Jump();
            }
            // Left moves only while no right key is held and the player is clear of backWall;
            // holding both directions moves neither way and leaves the player idle.
            if ((newState.IsKeyDown(Keys.A) || newState.IsKeyDown(Keys.Left)) && (backWall.Intersects(player.PlayerPosition) == false) && !(newState.IsKeyDown(Keys.D) || newState.IsKeyDown(Keys.Right)))
            {
                player.MoveLeft();
                playerIdle = false;
                facingLeft = true;
            }
            if ((newState.IsKeyDown(Keys.D) || newState.IsKeyDown(Keys.Right)) && !(newState.IsKeyDown(Keys.A) || newState.IsKeyDown(Keys.Left)))
            {
                if ((rightWall.Intersects(player.PlayerPosition) == false))
                {
                    player.MoveRight();
                    playerIdle = false;
                    facingLeft = false;
                    // Once the player has walked right to x 350 or beyond while more level
                    // remains, the world scrolls with each step.
                    if (player.PlayerPosition.X >= 350 && edgeCopy > 800)
                    {
                        ScrollBackgroundRight();
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// Sets single key press state for if key was pressed
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool singleKeyPress(Keys key)
        {
            // True only on the first update a key is down. On a true result newState is copied
            // into oldState, so for the rest of the update every other singleKeyPress call returns
            // false, even for a different key.
            if (newState.IsKeyDown(key) && oldState.IsKeyUp(key))
            {
                oldState = newState;
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Gun Controls and UI element for reticle (current mouse position)
        /// <summary>
        /// Passes current mouse position to reticlepos for position checks
        /// </summary>
        /// <returns></returns>
        private Vector2 GetMousePos()
        {
            // Reads the mouse once and stores it in mouseStateCurrent and mousePosition, which the
            // firing and menu code then read.
            mouseStateCurrent = Mouse.GetState();
            mousePosition.X = mouseStateCurrent.X;
            mousePosition.Y = mouseStateCurrent.Y;
            mouseStatePrevious = mouseStateCurrent;

            return mousePosition;
        }
        /// <summary>
        /// Fires the currently selected weapon: the blaster fires one bullet per
        /// left button press, the railgun and the bomb fire while the left button is held
        /// and they are not cooling down.
        /// </summary>
        /// 
        public void MouseClick(Rectangle playerPosition, Vector2 reticlepos, SoundEffect pewpew)
        {
            //GUN states
            if (gunState == GUN_STATE.Blaster)
            {
                // The blaster spawns at most one bullet per press; a null result means no shot
                // this update.
                bullets = MouseClickBullet(player.PlayerPosition, reticlepos, pewpew);
                //Queue the latest created projectile into the list of bullets
                if (bullets != null)
                    bulletlist.Add(bullets);
            }
            else if (gunState == GUN_STATE.Railgun)
            {
                // The railgun and bomb are tried on every update the button is held, each limited
                // by its own ready flag.
                MouseClickRail(playerPosition, reticlepos);
            }
            else if (gunState == GUN_STATE.AoE)
            {
                MouseClickAoE();
            }
            else
                Console.WriteLine("WTF?!? What happened?");
        }
        /// <summary>
        /// RAILGUN
        /// </summary>
        /// <param name="playerPosition"></param>
        /// <param name="reticlepos"></param>
        public void MouseClickRail(Rectangle playerPosition, Vector2 reticlepos)
        {
            // Uses the mouse state read earlier this update. A held button fires when CanFireRail
            // is true; while the rail is not ready and FireDelay is above 200, the buzzer plays,
            // at most once per buzzerPlayed cycle.
            if (mouseStateCurrent.LeftButton == ButtonState.Pressed)
            {
                if (rail.CanFireRail == true)
                {
                    rail.FireRail(playerPosition, reticlepos, railgunRound, facingLeft);
                }
                else if (rail.CanFireRail == false && rail.FireDelay > 200)
                {
                    if (!buzzerPlayed)
                    {
                        buzzer.Play();
                        buzzerPlayed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for the bomb: a held button detonates when CanDetonate is true, and
        /// otherwise the buzzer plays while CoolDownTimer is above 180.
        /// </summary>
        public void MouseClickAoE()
        {
            if (mouseStateCurrent.LeftButton == ButtonState.Pressed)
            {
                if (aoe.CanDetonate == true)
                {
                    aoe.DetonateAoE(bombBlast);
                }
                else if (aoe.CanDetonate == false && aoe.CoolDownTimer > 180)
                {
                    if (!buzzerPlayed)
                    {
                        buzzer.Play();
                        buzzerPlayed = true;
                    }
                }
            }
        }
        /// <summary>
        /// BLASTER
        /// </summary>
        /// <param name="playerPosition"></param>
        /// <param name="reticlepos"></param>
        /// <returns></returns>
        private Bullet MouseClickBullet(Rectangle playerPosition, Vector2 reticlepos, SoundEffect pewpew)
        {
            //gets current mouse state

            mouseStateCurrent = Mouse.GetState();

            //sets mouse coordinates

            mousePosition.X = mouseStateCurrent.X;
            // Refreshes the mouse state itself before testing the button.
            mousePosition.Y = mouseStateCurrent.Y;

            //prepares to create a new bullet
            Bullet tempSpawn = null;

            //checks if mouse is clicked and updates old mouse to latest state
            if (mouseStateCurrent.LeftButton == ButtonState.Pressed && !shotState)
            {
                // A bullet spawns only on a press seen with shotState clear, and the latch then
                // holds until a release is seen: a press spawns one bullet, holding spawns none,
                // the release clears the latch, and the next press fires again.
                tempSpawn = new Bullet(playerPosition, reticlepos, pewpew, facingLeft);
                mouseStatePrevious = mouseStateCurrent;
                shotState = true;
            }
            //checks if mouse click has been let go
            else if (mouseStateCurrent.LeftButton == ButtonState.Released && shotState)
            {
                shotState = false;
            }
            //unless player just won't let go
            else
            {
                mouseStatePrevious = mouseStateCurrent;
            }
            return tempSpawn;
        }
        #endregion
        #region Misc
        /// <summary>
        /// Bosses cannot attack you when you die.
        /// Without this, to curb the possibilities, the player would return
        /// to the gameover screen without the update state being adjusted
        /// from within the save. This saves the previously chosen state of the boss,
        /// so the game seemingly works.
        /// </summary>
        public void ResetLevel()
        {
            // A boss whose BossDelay has reached exactly 0 sets the checkpoint; this method never
            // clears it, so once set it persists until a caller clears it.
            for (int i = 0; i < gymBossCopy.Count; i++)
            {
                if (gymBossCopy[i].BossDelay == 0)
                {
                    bossCheckPoint = true;
                }
            }
            for (int i = 0; i < gymBossCopy.Count; i++)
            {
                // Without the checkpoint the boss returns to its level-file rectangle; in both
                // cases the dodgeball is put back on the boss's corner.
                if (!bossCheckPoint)
                {
                    gymBossCopy[i].BossPosition = new Rectangle(level.gymBossPosition[i].X, level.gymBossPosition[i].Y, level.gymBossPosition[i].Width, level.gymBossPosition[i].Height);
                    gymBossCopy[i].DodgeBallPosition = new Rectangle(gymBossCopy[i].BossPosition.X, gymBossCopy[i].BossPosition.Y, 40, 40);
                }
                else
                {
                    // At the checkpoint the boss restarts at 660,360 instead of at its
                    // level-file position.
                    gymBossCopy[i].BossPosition = new Rectangle(660, 360, level.gymBossPosition[i].Width, level.gymBossPosition[i].Height);
                    gymBossCopy[i].DodgeBallPosition = new Rectangle(gymBossCopy[i].BossPosition.X, gymBossCopy[i].BossPosition.Y, 40, 40);
                }
                // Attack pieces, health 150 and the attack and state flags go back to their
                // starting values on every reset.
                gymBossCopy[i].FootballerPosition = new Rectangle(850, 380, 50, 100);
                gymBossCopy[i].Weight1Position = new Rectangle(100, 0, 80, 60);
                gymBossCopy[i].Weight2Position = new Rectangle(300, 0, 80, 60);
                gymBossCopy[i].Weight3Position = new Rectangle(500, 0, 80, 60);
                gymBossCopy[i].BossHealth = 150;
                gymBossCopy[i].bossOnRight = true;
                gymBossCopy[i].BossGotHit = false;
                gymBossCopy[i].BossDead = false;
                // Every reset, full or at the checkpoint, starts the boss in its dodgeball phase.
                gymBossCopy[i].bossAttackDballs = true;
                gymBossCopy[i].weighting = false;
                gymBossCopy[i].footballing = false;
            }
            // Regular enemies are restored only on a full reset; at the checkpoint they keep their
            // health, position and dead state.
            if (!bossCheckPoint)
            {
                for (int i = 0; i < batEnemiesCopy.Count; i++)
                {
                    // Each kind gets back the health it was created with and its level rectangle
                    // as both position and start position; index i relies on each copy list
                    // matching its level list.
                    batEnemiesCopy[i].EnemyHealth = 3;
                    batEnemiesCopy[i].EnemyDead = false;
                    batEnemiesCopy[i].EnemyPosition = new Rectangle(level.batPositions[i].X, 
                                                                    level.batPositions[i].Y, 
                                                                    level.batPositions[i].Width, 
                                                                    level.batPositions[i].Height);
                    batEnemiesCopy[i].EnemyStartPosition = new Rectangle(level.batPositions[i].X, 
                                                                        level.batPositions[i].Y, 
                                                                        level.batPositions[i].Width, 
                                                                        level.batPositions[i].Height);
                    // Bats also get their starting movement and attack flags back.
                    batEnemiesCopy[i].moveRight = true;
                    batEnemiesCopy[i].moveLeft = false;
                    batEnemiesCopy[i].moveDown = true;
                    batEnemiesCopy[i].moveUp = false;
                    batEnemiesCopy[i].enemyAttacking = false;
                    batEnemiesCopy[i].attackingEnemy = false;
                }

                for (int i = 0; i < tankEnemiesCopy.Count; i++)
                {
                    tankEnemiesCopy[i].EnemyHealth = 1;
                    tankEnemiesCopy[i].EnemyDead = false;
                    tankEnemiesCopy[i].EnemyPosition = new Rectangle(level.tankPositions[i].X, 
                                                                        level.tankPositions[i].Y, 
                                                                        level.tankPositions[i].Width, 
                                                                        level.tankPositions[i].Height);
                    tankEnemiesCopy[i].EnemyStartPosition = new Rectangle(level.tankPositions[i].X, 
                                                                        level.tankPositions[i].Y, 
                                                                        level.tankPositions[i].Width, 
                                                                        level.tankPositions[i].Height);
                    // Projectile rectangles are rebuilt from the restored enemy position with the
                    // same offsets Initialize used.
                    tankEnemiesCopy[i].EnemyBulletPosition = new Rectangle(
                                                            tankEnemiesCopy[i].EnemyPosition.X,
                                                            tankEnemiesCopy[i].EnemyPosition.Y + 20,
                                                            20,
                                                            20);
                    tankEnemiesCopy[i].enemyAttacking = false;
                }

                for (int i = 0; i < basketballEnemiesCopy.Count; i++)
                {
                    basketballEnemiesCopy[i].EnemyHealth = 4;
                    basketballEnemiesCopy[i].EnemyDead = false;
                    basketballEnemiesCopy[i].EnemyPosition = new Rectangle(level.basketballPositions[i].X, 
                                                                            level.basketballPositions[i].Y, 
                                                                            level.basketballPositions[i].Width, 
                                                                            level.basketballPositions[i].Height);
                    basketballEnemiesCopy[i].EnemyStartPosition = new Rectangle(level.basketballPositions[i].X, 
                                                                                level.basketballPositions[i].Y, 
                                                                                level.basketballPositions[i].Width, 
                                                                                level.basketballPositions[i].Height);
                    basketballEnemiesCopy[i].moveRight = true;
                    basketballEnemiesCopy[i].moveLeft = false;
                }

                for (int i = 0; i < footballerEnemiesCopy.Count; i++)
                {
                    footballerEnemiesCopy[i].EnemyHealth = 2;
                    footballerEnemiesCopy[i].EnemyDead = false;
                    footballerEnemiesCopy[i].EnemyPosition = new Rectangle(level.footballerPositions[i].X, 
                                                                        level.footballerPositions[i].Y, 
                                                                        level.footballerPositions[i].Width, 
                                                                        level.footballerPositions[i].Height);
                    footballerEnemiesCopy[i].EnemyStartPosition = new Rectangle(level.footballerPositions[i].X, 
                                                                        level.footballerPositions[i].Y, 
                                                                        level.footballerPositions[i].Width, 
                                                                        level.footballerPositions[i].Height);
                }

                for (int i = 0; i < hazardEnemiesCopy.Count; i++)
                {
                    hazardEnemiesCopy[i].EnemyHealth = 1;
                    hazardEnemiesCopy[i].EnemyDead = false;
                    hazardEnemiesCopy[i].EnemyPosition = new Rectangle(level.hazardPositions[i].X, 
                                                                        level.hazardPositions[i].Y, 
                                                                        level.hazardPositions[i].Width, 
                                                                        level.hazardPositions[i].Height);
                    hazardEnemiesCopy[i].EnemyStartPosition = new Rectangle(level.hazardPositions[i].X, 
                                                                        level.hazardPositions[i].Y, 
                                                                        level.hazardPositions[i].Width, 
                                                                        level.hazardPositions[i].Height);
                    hazardEnemiesCopy[i].EnemyBulletPosition = new Rectangle(
                                                            hazardEnemiesCopy[i].EnemyPosition.X + 40,
                                                            hazardEnemiesCopy[i].EnemyPosition.Y - 20,
                                                            20,
                                                            20);
                }
            }
            // Floors and platforms are moved back by the total scroll, then the counters reset.
            // For example, scrolled 200 moves a platform at X -50 to X 150, and edgeCopy returns
            // to level.Edge.
            if (!bossCheckPoint)
            {
                for (int i = 0; i < platformListCopy.Count; i++)
                {
                    platformListCopy[i].PlatformPosX += scrolled;
                }
                for (int i = 0; i < floorListCopy.Count; i++)
                {
                    floorListCopy[i].FloorPosX += scrolled;
                }
                scrolled = 0;
                edgeCopy = level.Edge;
            }
        }
        #region Health Mechanics
        /// <summary>
        /// decrements player health (i mean really, what did you think this will do?)
        /// </summary>
        /// <param name="AmountHealthLoss"></param>
        public void DecrementPlayerHealth(int AmountHealthLoss)
        {
            // Called from Draw once per hit. With playerHit clear it takes one heart and sets
            // playerHit. With playerHit set it does nothing until invulnerableTime is 0, and then
            // only clears playerHit and restarts the 60-update count, so the following call takes
            // a heart again.
            if (playerHit == true)
            {
                if (invulnerableTime == 0)
                {
                    playerHit = false;
                    invulnerableTime = 60;
                }
            }
            else
            {
                PlayerTotalHealth--;
                playerHit = true;
            }
        }
        public void KillPlayer()
        {
            // Only the heart count is zeroed; player.IsPlayerAlive and player.PlayerHealth are not
            // changed here.
            PlayerTotalHealth = 0;
        }
        /// <summary>
        /// Draws heart sprites
        /// </summary>
        public void DrawHealthBar()
        {
            // Draws full hearts over the empty ones. While PlayerHealth is between 1 and 11 it
            // draws PlayerTotalHealth + 1 hearts, at 12 or more it draws PlayerTotalHealth, and at
            // 0 or below it calls KillPlayer and draws none.
            if (player.PlayerHealth > 0)
            {
                if (player.PlayerHealth < 12)
                {
                    // The extra heart can index past the 12 positions: with PlayerTotalHealth 12
                    // and PlayerHealth 11, i reaches 12 and that single Draw call throws, which
                    // the catch swallows. With PlayerTotalHealth 5 and PlayerHealth 8, six hearts
                    // show.
                    for (int i = 0; i < PlayerTotalHealth + 1; i++)
                    {
                        try
                        {
                            spriteBatch.Draw(health, healthBar[i], Color.White);
                        }
                        catch (ArgumentOutOfRangeException ae)
                        {
                            ae.StackTrace.ToString();
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < PlayerTotalHealth; i++)
                    {
                        spriteBatch.Draw(health, healthBar[i], Color.White);
                    }
                }
            }
            else
            {
                KillPlayer();
            }
        }
        #endregion
        #endregion
    }
}
