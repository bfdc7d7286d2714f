/*
 * Drives the real Game1 through GameRun.Play, which reruns each test in a process of its own,
 * where xdotool supplies the mouse and keys through Move, Press and Xdo. Each test's local Steps
 * iterator runs between frames, and each number it yields is how many drawn frames pass before its
 * next step. Steps read and change the game's private fields through Get, Set and Call, so a step
 * can place an enemy or the player exactly and check what the game did on the next frame.
 * StartLevel skips the title screens, and PlayWithModifications writes the difficulty line before
 * a run and restores it after.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static Middle_School_Mayhem.Tests.GameRun;

namespace Middle_School_Mayhem.Tests
{
    /// <summary>
    /// The jobs as a player meets them, through the real Game1 in its window.
    /// </summary>
    public class GameTests
    {
        #region Start and title menu
        [Fact]
        public void FirstFrameOpensTheTitleMenuWithEveryAssetLoaded()
        {
            // The first step runs after the first drawn frame, once the window is focused with the
            // mouse inside. yield break ends the script at once, so Play returns true when these
            // asserts pass, and a failed assert comes back from Play as an exception.
            IEnumerable<int> Steps(Game1 game)
            {
                Assert.Equal("Sketch Adventures", game.Window.Title);
                Assert.True(game.Get<bool>("menu"));
                Assert.NotNull(game.Get<Texture2D>("menuScreen"));
                Assert.NotNull(game.Get<SpriteFont>("gameOver"));
                Assert.NotNull(game.Get<Song>("schoolsout"));
                yield break;
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void TitleMenuHoversLeavesChalkAndCreditsKeepsTheMenu()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                // Hovering, not clicking: each Xdo waits for the previous xdotool command, and the
                // 3 frames start only once xdotool is done, giving the mouse time to reach the
                // game before isStartSelected is read.
                Move(600, 275);
                yield return 3;
                Assert.True(game.Get<bool>("isStartSelected"));
                Move(650, 335);
                yield return 3;
                Assert.False(game.Get<bool>("isStartSelected"));
                Assert.True(game.Get<bool>("isCreditsSelected"));

                // Away from the menu items, a held left button is expected to draw chalk. The
                // button stays down for 3 frames, and the point is checked in the same step that
                // sends the release.
                Move(200, 200);
                yield return 1;
                Xdo("mousedown 1");
                yield return 3;
                Xdo("mouseup 1");
                // A press at 200,200 is expected to leave a chalk point at 204,218 in the list, so
                // the stored positions sit offset from the mouse.
                Assert.Contains(new Vector2(204, 218), game.Get<List<Vector2>>("chalkPositionsList"));

                Move(650, 335);
                yield return 1;
                // Press returns 2, so the next step runs two drawn frames after xdotool has
                // released the button. Clicking Credits is expected to keep the title menu up and
                // leave the level unstarted.
                yield return Press("mouse");
                Assert.True(game.Get<bool>("menu"));
                Assert.False(game.Get<bool>("startGame"));
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void StartShowsControlsThenEnemiesThenPlaysTheThemeLooping()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                // Clicking Start from 600,275 leaves the title menu for the controls screen, not
                // for the level.
                Move(600, 275);
                yield return 1;
                yield return Press("mouse");
                Assert.False(game.Get<bool>("menu"));
                Assert.True(game.Get<bool>("controlScreenActive"));
                //The level waits behind the controls screen
                Xdo("keydown d");
                yield return 30;
                Xdo("keyup d");
                // After 30 frames with d held, x is still the starting 100.
                Assert.Equal(100, game.Get<Player1>("player").PlayerPositionX);
                // Each Return advances one screen: the controls, then the enemies, then the level
                // itself.
                yield return Press("Return");
                Assert.False(game.Get<bool>("controlScreenActive"));
                Assert.True(game.Get<bool>("enemyScreenActive"));
                yield return Press("Return");
                Assert.False(game.Get<bool>("enemyScreenActive"));
                Assert.True(game.Get<bool>("startGame"));
                // MediaPlayer is static, so these checks read the song the game queued when the
                // level began and whether it repeats.
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.Equal("MSM Theme", MediaPlayer.Queue.ActiveSong.Name);
                Assert.True(MediaPlayer.IsRepeating);
            }
            Assert.True(Play(Steps));
        }
        #endregion

        #region Moving and weapons
        [Fact]
        public void WalkingRightScrollsPastX350AndJumpLeavesTheFloor()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                // StartLevel sets menu and startGame directly, so the script begins inside the
                // level without clicking through its screens.
                StartLevel(game);
                Player1 player = game.Get<Player1>("player");
                Xdo("keydown d");
                // Sixty frames of d are enough for x to settle at 345 while scrolled grows above
                // 0: the player stops there and the level moves instead.
                yield return 60;
                Xdo("keyup d");
                Assert.Equal(345, player.PlayerPositionX);
                Assert.True(game.Get<int>("scrolled") > 0);
                // 380 is standing height, the same y the level test shows resting on the floor.
                Assert.Equal(380, player.PlayerPosition.Y);
                // Two frames after the w key is released, the player is expected above y 300.
                yield return Press("w");
                Assert.True(player.PlayerPosition.Y < 300);
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void QAndECycleAndNumbersPickTheWeapon()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                // q steps backward through Blaster, Railgun and AoE, wrapping from Blaster to AoE.
                // e steps forward, and 1, 2 and 3 pick a gun directly.
                yield return Press("q");
                Assert.Equal(Game1.GUN_STATE.AoE, game.gunState);
                yield return Press("q");
                Assert.Equal(Game1.GUN_STATE.Railgun, game.gunState);
                yield return Press("e");
                Assert.Equal(Game1.GUN_STATE.AoE, game.gunState);
                yield return Press("e");
                Assert.Equal(Game1.GUN_STATE.Blaster, game.gunState);
                yield return Press("2");
                Assert.Equal(Game1.GUN_STATE.Railgun, game.gunState);
                yield return Press("3");
                Assert.Equal(Game1.GUN_STATE.AoE, game.gunState);
                yield return Press("1");
                Assert.Equal(Game1.GUN_STATE.Blaster, game.gunState);
                //The gun pivots at 120,413 and points at the reticle, 45 degrees off level in each
                //quadrant; the mouse reaches the game a frame or two after xdotool
                Player1 player = game.Get<Player1>("player");
                // Each Move puts the reticle 50 pixels from the pivot on both axes, with y growing
                // downward. At 170,463, dx is +50 and dy is +50, which gives π/4. At 170,363 it is
                // −π/4, and at 70,463 it is 3π/4.
                Move(170, 463);
                yield return 5;
                Assert.Equal(MathHelper.PiOver4, player.Get<float>("gunRadian"), 3);
                Move(170, 363);
                yield return 5;
                Assert.Equal(-MathHelper.PiOver4, player.Get<float>("gunRadian"), 3);
                Move(70, 463);
                yield return 5;
                Assert.Equal(3 * MathHelper.PiOver4, player.Get<float>("gunRadian"), 3);
                Move(70, 363);
                yield return 5;
                // Up and to the left, with dx −50 and dy −50, is expected as 5π/4 rather than
                // −3π/4: the same direction, counted past π. A precision of 3 places allows for
                // float error.
                Assert.Equal(5 * MathHelper.PiOver4, player.Get<float>("gunRadian"), 3);
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void BlasterFiresOneBulletAClickThatHurtsWithABlasterEffect()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                List<Bullet> bullets = game.Get<List<Bullet>>("bulletlist");
                // The reticle sits on the pivot's y of 413, far to the right, so the shot flies
                // straight right.
                Move(600, 413);
                yield return 1;
                Xdo("mousedown 1");
                // Holding the button for 10 frames and then 5 more still leaves one bullet, so a
                // held button fires once per press.
                yield return 10;
                Assert.Single(bullets);
                yield return 5;
                Xdo("mouseup 1");
                Assert.Single(bullets);

                // A basketball steps into the bullet's way
                Enemy ball = game.Get<List<Enemy>>("basketballEnemiesCopy")[0];
                // The ball is moved onto the bullet's current x, so the next frame must detect the
                // hit, and the bullet is then gone from bulletlist.
                ball.EnemyPosition = new Rectangle(bullets[0].GetBulletPos().X, 400, 40, 40);
                yield return 1;
                Assert.Empty(bullets);
                // After this one hit, health is expected at 3, and the first effect must be one of
                // the blaster images.
                Assert.Equal(3, ball.EnemyHealth);
                Assert.Contains(game.Get<List<CollisionEffect>>("effectList")[0].EffectImage, game.Get<Texture2D[]>("blasterEffects"));
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void TankHitFromTheFrontAndHazardOnlyDeflect()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                List<Bullet> bullets = game.Get<List<Bullet>>("bulletlist");
                List<CollisionEffect> effects = game.Get<List<CollisionEffect>>("effectList");
                Enemy tank = game.Get<List<Enemy>>("tankEnemiesCopy")[0];
                Enemy hazard = game.Get<List<Enemy>>("hazardEnemiesCopy")[0];
                Move(600, 413);
                yield return 1;
                // The same shot is tried on a tank and then on a hazard. Each target is placed
                // over the bullet that a full click has just fired.
                foreach (Enemy target in new Enemy[] { tank, hazard })
                {
                    yield return Press("mouse");
                    // bullets[0] is the bullet this Press fired. The target then covers y 380 to
                    // 460 at that bullet's x.
                    target.EnemyPosition = new Rectangle(bullets[0].GetBulletPos().X, 380, 100, 80);
                    yield return 1;
                    Assert.Empty(bullets);
                    // Health stays at 1, and the newest effect comes from nullEffects: the bullet
                    // is used up but does no damage.
                    Assert.Equal(1, target.EnemyHealth);
                    Assert.Contains(effects[effects.Count - 1].EffectImage, game.Get<Texture2D[]>("nullEffects"));
                    // Moving the target to x 2000 keeps it out of the next shot's path.
                    target.EnemyPositionX = 2000;
                }
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void RailgunShotThroughABatShowsRailEffectsThenCoolsDownWithTheBuzzer()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                Rail rail = game.Get<Rail>("rail");
                Enemy bat = game.Get<List<Enemy>>("batEnemiesCopy")[0];
                // 2 selects the railgun before aiming.
                yield return Press("2");
                Move(600, 413);
                yield return 1;
                Xdo("mousedown 1");
                // While the button is held, the bat is put back at 300,395 every frame until the
                // rail fires and CanFireRail turns false, so the shot cannot miss it.
                while (rail.CanFireRail)
                {
                    bat.EnemyPosition = new Rectangle(300, 395, 40, 40);
                    yield return 1;
                }
                Xdo("mouseup 1");
                // Health below 3 shows that the rail hit the bat.
                Assert.True(bat.EnemyHealth < 3);
                // Hits show within 50 pixels of the bat
                List<CollisionEffect> effects = game.Get<List<CollisionEffect>>("effectList");
                Assert.Contains(effects, effect => Math.Abs(effect.EffectPosition.X - 300) <= 50 && Math.Abs(effect.EffectPosition.Y - 395) <= 50);
                // Every effect, not only the one near the bat, must come from railEffects.
                Assert.All(effects, effect => Assert.Contains(effect.EffectImage, game.Get<Texture2D[]>("railEffects")));

                // The icon counts the cooldown down a second at a time, and not while paused
                yield return 65;
                Assert.Equal(14, game.Get<int>("railTimer"));
                // Pausing freezes both railTimer and FireDelay: 90 frames later, both still match
                // what was read at the pause.
                yield return Press("p");
                int fireDelay = rail.FireDelay;
                yield return 90;
                Assert.Equal(14, game.Get<int>("railTimer"));
                Assert.Equal(fireDelay, rail.FireDelay);
                yield return Press("p");
                // Unpaused again, another 65 frames take the icon from 14 to 13.
                yield return 65;
                Assert.Equal(13, game.Get<int>("railTimer"));
                // With FireDelay set to 300, a click is expected to play the buzzer and leave the
                // rail unable to fire.
                rail.FireDelay = 300;
                yield return Press("mouse");
                Assert.True(game.Get<bool>("buzzerPlayed"));
                Assert.False(rail.CanFireRail);
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void BombBlastsEnemiesAtTheCentreThenCoolsDownWithTheBuzzer()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                AoE aoe = game.Get<AoE>("aoe");
                Enemy ball = game.Get<List<Enemy>>("basketballEnemiesCopy")[0];
                yield return Press("3");
                // The ball is placed at 390,230 before the click, so it is already in the blast
                // when the bomb goes off two frames later.
                ball.EnemyPosition = new Rectangle(390, 230, 40, 40);
                Xdo("mousedown 1");
                yield return 2;
                Xdo("mouseup 1");
                // Right after the click the blast is active and the ball has lost health.
                Assert.True(aoe.AoEActive);
                Assert.True(ball.EnemyHealth < 4);
                // Sixty frames later the blast is over, and the bomb cannot detonate again yet.
                yield return 60;
                Assert.False(aoe.AoEActive);
                Assert.False(aoe.CanDetonate);
                // CoolDownTimer at 200 keeps the bomb cooling, so the next click only plays the
                // buzzer.
                aoe.CoolDownTimer = 200;
                yield return Press("mouse");
                Assert.True(game.Get<bool>("buzzerPlayed"));
                Assert.False(aoe.AoEActive);
            }
            Assert.True(Play(Steps));
        }
        #endregion

        #region Health, game over, boss and win
        [Fact]
        public void ContactCostsAHeartKnocksBackAndIsIgnoredForAWhile()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                Player1 player = game.Get<Player1>("player");
                Enemy ball = game.Get<List<Enemy>>("basketballEnemiesCopy")[0];
                // Putting the ball on the player's own rectangle forces contact on the next frame,
                // and health drops to 11.
                ball.EnemyPosition = player.PlayerPosition;
                yield return 1;
                Assert.Equal(11, player.PlayerHealth);
                // One frame later the heart total matches, and the knockback has pushed the player
                // left of x 100.
                yield return 1;
                Assert.Equal(11, game.Get<int>("PlayerTotalHealth"));
                Assert.True(player.PlayerPositionX < 100);
                // For 30 frames the ball is kept on the player, yet health stays at 11 while the
                // hits are ignored.
                for (int i = 0; i < 30; i++)
                {
                    ball.EnemyPosition = player.PlayerPosition;
                    yield return 1;
                }
                Assert.Equal(11, player.PlayerHealth);
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void DecrementPlayerHealthWaitsForTheInvulnerableTimeBeforeTheNextHeart()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                yield return 1;
                // Two calls in the same frame take a single heart, because the second comes during
                // the invulnerable time.
                game.DecrementPlayerHealth(-1);
                game.DecrementPlayerHealth(-1);
                Assert.Equal(11, game.Get<int>("PlayerTotalHealth"));
                // Sixty frames run invulnerableTime down to 0.
                yield return 60;
                Assert.Equal(0, game.Get<int>("invulnerableTime"));
                // With the timer at 0, the first call leaves the total at 11 and the second takes
                // it to 10.
                game.DecrementPlayerHealth(-1);
                Assert.Equal(11, game.Get<int>("PlayerTotalHealth"));
                game.DecrementPlayerHealth(-1);
                Assert.Equal(10, game.Get<int>("PlayerTotalHealth"));
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void GameOverYesResumesAtTheBossAndNoRestartsTheWholeLevel()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                Player1 player = game.Get<Player1>("player");
                ReadLevel level = game.Get<ReadLevel>("level");
                Gym_Boss boss = game.Get<List<Gym_Boss>>("gymBossCopy")[0];
                Enemy bat = game.Get<List<Enemy>>("batEnemiesCopy")[0];
                List<Floor> floors = game.Get<List<Floor>>("floorListCopy");
                yield return 1;
                // Walks to the boss as the scrolling does, and waits out its delay
                for (int i = 0; i < 300; i++)
                {
                    // Call runs the private ScrollBackgroundRight 300 times in one step, moving
                    // the level as walking would without holding a key.
                    game.Call("ScrollBackgroundRight");
                }
                // Yielding 1 each time waits frame by frame until the boss delay is spent, then 10
                // frames more.
                while (boss.BossDelay > 0)
                {
                    yield return 1;
                }
                yield return 10;

                // Health 0 is expected to open the game over screen on the next frame.
                player.PlayerHealth = 0;
                yield return 1;
                Assert.Equal(Game1.GAME_STATE.GameOverScreen, game.gameState);
                yield return Press("Return");
                // Return on the default Yes resumes at the boss checkpoint: health is back to 12,
                // the boss is at 660,360 and the floors stay scrolled.
                Assert.Equal(Game1.GAME_STATE.Game, game.gameState);
                Assert.Equal(12, player.PlayerHealth);
                Assert.True(game.Get<bool>("bossCheckPoint"));
                Assert.Equal(new Rectangle(660, 360, 40, 100), boss.BossPosition);
                Assert.NotEqual(0, floors[0].FloorPosX);

                player.PlayerHealth = 0;
                yield return 1;
                // d and a move the highlight between No and Yes. Right moves it to No as well, so
                // Return then goes back to the title menu.
                yield return Press("d");
                Assert.Equal(Game1.GAME_OVER_STATE.NoHighlighted, game.gameOverState);
                yield return Press("a");
                Assert.Equal(Game1.GAME_OVER_STATE.YesHighlighted, game.gameOverState);
                yield return Press("Right");
                yield return Press("Return");
                Assert.True(game.Get<bool>("menu"));
                Assert.False(game.Get<bool>("startGame"));

                // A new level after No is expected to be fully reset: no checkpoint, no scroll,
                // floors at 0, the bat alive at its position from the level file, and the boss at
                // its level position with a delay above 1.9.
                StartLevel(game);
                yield return 1;
                Assert.False(game.Get<bool>("bossCheckPoint"));
                Assert.Equal(0, game.Get<int>("scrolled"));
                Assert.Equal(0, floors[0].FloorPosX);
                Assert.Equal(level.batPositions[0], bat.EnemyPosition);
                Assert.False(bat.EnemyDead);
                Assert.Equal(level.gymBossPosition[0], boss.BossPosition);
                Assert.True(boss.BossDelay > 1.9f);
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void BossBarDrainsOnlyOnTheGroundInTheFootballerPhase()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                Gym_Boss boss = game.Get<List<Gym_Boss>>("gymBossCopy")[0];
                List<Bullet> bullets = game.Get<List<Bullet>>("bulletlist");
                // A large BossDelay and BossOnGround true are set before the shots, so both hits
                // land on a grounded boss.
                boss.BossDelay = 100;
                boss.BossOnGround = true;
                Move(600, 413);
                // Each pass parks the boss at y 0, clear of the shot, and fires. It then moves the
                // boss onto the bullet for the next frame.
                foreach (bool footballing in new bool[] { false, true })
                {
                    boss.Footballing = footballing;
                    boss.BossPosition = new Rectangle(700, 0, 40, 100);
                    yield return Press("mouse");
                    boss.BossPosition = new Rectangle(bullets[0].GetBulletPos().X, 360, 40, 100);
                    yield return 1;
                    Assert.Empty(bullets);
                }
                // Only one of the two hits drains the bar: health ends at 149 and BossGotHit is
                // set.
                Assert.Equal(149, boss.BossHealth);
                Assert.True(boss.BossGotHit);
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void WinReturnsToTheTitleAndTheNextGameIsNotWonAndOpensWithDodgeballs()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                Gym_Boss boss = game.Get<List<Gym_Boss>>("gymBossCopy")[0];
                // These fields put the boss in its footballer phase at x 600, with no delay and no
                // health, so the level counts as won within 2 frames.
                boss.BossPosX = 600;
                boss.bossAttackDballs = false;
                boss.footballing = true;
                boss.BossDelay = 0;
                boss.BossHealth = 0;
                yield return 2;
                Assert.True(game.Get<bool>("levelWon"));
                // Return on the win screen goes to the title menu and clears levelWon.
                yield return Press("Return");
                Assert.True(game.Get<bool>("menu"));
                Assert.False(game.Get<bool>("levelWon"));
                //The boss is back at its place in the level, not at the checkpoint
                Assert.Equal(2260, boss.BossPosX);

                // Five frames into a new level, it is not won, the boss is alive, and it opens
                // with dodgeballs instead of the footballer phase.
                StartLevel(game);
                yield return 5;
                Assert.False(game.Get<bool>("levelWon"));
                Assert.False(boss.BossDead);
                Assert.True(boss.bossAttackDballs);
                Assert.False(boss.footballing);
            }
            Assert.True(Play(Steps));
        }
        #endregion

        #region Pause, quit and difficulty
        [Fact]
        public void PTogglesPauseAndLosingFocusPauses()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                // Two frames in, the theme is playing. Pressing p pauses both the game state and
                // the music, and p again resumes both.
                yield return 2;
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                yield return Press("p");
                Assert.Equal(Game1.GAME_STATE.PauseScreen, game.gameState);
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
                yield return Press("p");
                Assert.Equal(Game1.GAME_STATE.Game, game.gameState);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);

                // The root window takes the focus
                Xdo("search --maxdepth 0 --name \"\" windowfocus %1");
                // Once focus leaves the window, 5 frames are enough for the game to pause on its
                // own and set game_paused.
                yield return 5;
                Assert.Equal(Game1.GAME_STATE.PauseScreen, game.gameState);
                Assert.True(game.Get<bool>("game_paused"));
            }
            Assert.True(Play(Steps));
        }

        [Fact]
        public void EscapeExitsTheGame()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                StartLevel(game);
                // Escape closes the game during the 30-frame wait, so the script never reaches its
                // end and Play returns false.
                yield return Press("Escape");
                yield return 30;
            }
            Assert.False(Play(Steps));
        }

        [Fact]
        public void DifficultyTwoDoublesEveryEnemysSpeed()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                foreach (string list in new string[] { "batEnemiesCopy", "tankEnemiesCopy", "basketballEnemiesCopy", "footballerEnemiesCopy", "hazardEnemiesCopy" })
                {
                    // With difficulty 2, the first enemy of every list has speed 10.
                    Assert.Equal(10, game.Get<List<Enemy>>(list)[0].enemySpeed);
                }
                // A footballer on screen runs twice its 10 pixels a frame
                Enemy footballer = game.Get<List<Enemy>>("footballerEnemiesCopy")[0];
                // Footballer is called once by hand with the level's floors and platforms. From x
                // 500 it moves left by twice enemySpeed: 500 − 2 × 10 = 480.
                footballer.EnemyPositionX = 500;
                footballer.Footballer(game.Get<List<Floor>>("floorListCopy"), game.Get<List<Platform>>("platformListCopy"));
                Assert.Equal(480, footballer.EnemyPositionX);
                yield break;
            }
            Assert.True(PlayWithModifications("2", Steps));
        }

        [Fact]
        public void UnreadableDifficultyIsReportedAndPlayGoesOnAtNormalSpeed()
        {
            IEnumerable<int> Steps(Game1 game)
            {
                // An unreadable first line leaves the footballer at speed 5, and Printed shows
                // that the game wrote the bad value in quotes.
                Assert.Equal(5, game.Get<List<Enemy>>("footballerEnemiesCopy")[0].enemySpeed);
                yield break;
            }
            Assert.True(PlayWithModifications("hard", Steps));
            Assert.Contains("'hard'", Printed);
        }

        /// <summary>
        /// Writes the first line of modifications.txt in the working directory. The process that
        /// Play starts inherits that directory, so the game reads this file.
        /// </summary>
        static bool PlayWithModifications(string firstLine, Func<Game1, IEnumerable<int>> steps, [CallerMemberName] string test = null)
        {
            File.WriteAllText("modifications.txt", firstLine + "\n");
            try
            {
                return Play(steps, test);
            }
            finally
            {
                // The finally rewrites the line to 1 even when Play throws, so later tests do not
                // run with this value.
                File.WriteAllText("modifications.txt", "1\n");
            }
        }
        #endregion
    }
}
