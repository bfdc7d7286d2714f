/*
 * Checks, through the public members of the game classes, the frame counts, positions and health
 * values that players, weapons, enemies and the gym boss reach when stepped one update at a time.
 * Each test builds its objects directly, then calls their update method a counted number of times
 * and asserts on the state in between. A row of floors built in the constructor and an empty
 * platform list are passed to every update that takes terrain. The shared sound and game time only
 * satisfy constructor and update parameters, with one update standing for a sixtieth of a second.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace Middle_School_Mayhem.Tests
{
    /// <summary>
    /// The rules the jobs rest on, class by class, at 60 updates a second.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// A four-byte sound at 44100 Hz stereo, passed wherever a weapon constructor or fire call
        /// needs a SoundEffect.
        /// </summary>
        static readonly SoundEffect silence = new SoundEffect(new byte[4], 44100, AudioChannels.Stereo);
        /// <summary>
        /// One 60 Hz frame: one second of total time and an elapsed time of 1/60 second, for the
        /// enemy and boss updates that take a GameTime.
        /// </summary>
        static readonly GameTime frame = new GameTime(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1.0 / 60));
        /// <summary>
        /// Left edge 100, top 380, bottom 460; the landing tests expect bodies to come to rest with
        /// their bottom at 460.
        /// </summary>
        static readonly Rectangle playerAtStart = new Rectangle(100, 380, 40, 80);
        /// <summary>
        /// Instance fields, so each test starts with its own lists, because xUnit makes a new class
        /// instance for every test.
        /// </summary>
        List<Floor> floors = new List<Floor>();
        List<Platform> platforms = new List<Platform>();

        public RuleTests()
        {
            // Twenty floors at x -500, -400 … 1400, 100 apart, covering everything from left of
            // the screen to past the boss's footballer at 850.
            for (int x = -500; x < 1500; x += 100)
            {
                floors.Add(new Floor(x));
            }
        }

        #region Player1
        [Fact]
        public void PlayerHitCostsHealthKnocksBackAndIsIgnoredFor60Updates()
        {
            Player1 player = new Player1();
            player.PlayerPosition = playerAtStart;
            // Both hits arrive before any update. An expected health of 11 means only one of them
            // counted.
            player.PlayerIsHit(1);
            player.PlayerIsHit(1);
            Assert.Equal(11, player.PlayerHealth);

            player.UpdatePlayer(floors, platforms);
            // The first update applies the knockback: 2 left and 7 up from (100, 380).
            Assert.Equal(new Point(98, 373), player.PlayerPosition.Location);
            // Updates 2 to 59, so 59 in all since the hit; a hit now is still ignored.
            for (int i = 1; i < 59; i++)
            {
                player.UpdatePlayer(floors, platforms);
            }
            player.PlayerIsHit(1);
            Assert.Equal(11, player.PlayerHealth);
            // The 60th update ends the window, and the next hit takes health from 11 to 10.
            player.UpdatePlayer(floors, platforms);
            player.PlayerIsHit(1);
            Assert.Equal(10, player.PlayerHealth);
        }

        [Fact]
        public void KillingHitSkipsTheKnockback()
        {
            Player1 player = new Player1();
            player.PlayerPosition = playerAtStart;
            player.PlayerHealth = 1;
            player.PlayerIsHit(1);
            player.UpdatePlayer(floors, platforms);
            Assert.False(player.IsPlayerAlive);
            // The player dies on this update and stays at (100, 380), so no knockback was applied.
            Assert.Equal(playerAtStart.Location, player.PlayerPosition.Location);
        }
        #endregion

        #region Bullet, Laser, Rail, AoE and CollisionEffect
        [Fact]
        public void BulletStartsAheadAndStepsTowardItsAim()
        {
            // Aim is 300 right and 400 down of (114, 413), a 3:4 direction.
            Bullet bullet = new Bullet(playerAtStart, new Vector2(114 + 300, 413 + 400), silence, false);
            Assert.Equal(new Point(138, 445), bullet.GetBulletPos().Location);
            bullet.UpdateBullet();
            // The step from (138, 445) to (147, 457) is (9, 12): length 15 along that same 3:4
            // direction.
            Assert.Equal(new Point(147, 457), bullet.GetBulletPos().Location);
        }

        [Fact]
        public void RailIs800LasersThatVanishAfter15UpdatesThen900UpdatesOfCooldown()
        {
            Rail rail = new Rail();
            rail.FireRail(playerAtStart, new Vector2(700, 415), silence, false);
            // The second call comes at once, and the list still holds the 800 lasers the test name
            // gives for a single rail.
            rail.FireRail(playerAtStart, new Vector2(700, 415), silence, false);
            Assert.Equal(800, rail.RailsLasers.Count);
            Assert.Equal(new Point(153, 415), rail.RailsLasers[0].LaserPosition.Location);
            // Neighbouring lasers start 3 apart in x on the aim's row, y 415.
            Assert.Equal(new Point(156, 415), rail.RailsLasers[1].LaserPosition.Location);

            for (int i = 0; i < 15; i++)
            {
                rail.UpdateRail();
            }
            Assert.True(rail.RailsLasers.TrueForAll(laser => laser.LaserVisible));
            rail.UpdateRail();
            Assert.True(rail.RailsLasers.TrueForAll(laser => !laser.LaserVisible));

            // Runs updates 17 to 899 from the firing.
            for (int i = 16; i < 899; i++)
            {
                rail.UpdateRail();
            }
            Assert.False(rail.CanFireRail);
            // Update 900 re-arms the rail and leaves FireDelay at 0.
            rail.UpdateRail();
            Assert.True(rail.CanFireRail);
            Assert.Equal(0, rail.FireDelay);
        }

        [Fact]
        public void BombGrowsTo900WideThenCoolsDown3600Updates()
        {
            AoE aoe = new AoE();
            aoe.DetonateAoE(silence);
            // The blast starts as a 20 × 20 square at (400, 240).
            Assert.Equal(new Rectangle(400, 240, 20, 20), aoe.AoEBlastRadius);
            for (int i = 0; i < 43; i++)
            {
                aoe.UpdateAoE();
            }
            Assert.True(aoe.AoEActive);
            // Update 44 ends the blast at 900 wide.
            aoe.UpdateAoE();
            Assert.False(aoe.AoEActive);
            Assert.Equal(900, aoe.AoEBlastRadius.Width);

            for (int i = 1; i < 3599; i++)
            {
                aoe.UpdateAoE();
            }
            Assert.False(aoe.CanDetonate);
            // Counting the update that ended the blast as the first, this is the 3600th cooldown
            // update (44 to 3643), and it allows a new detonation.
            aoe.UpdateAoE();
            Assert.True(aoe.CanDetonate);
        }

        [Fact]
        public void HitEffectVanishesAfter15Updates()
        {
            // No texture is needed, since only the visibility countdown is stepped.
            CollisionEffect effect = new CollisionEffect(null, Vector2.Zero);
            for (int i = 0; i < 15; i++)
            {
                effect.UpdateEffect();
            }
            Assert.True(effect.IsVisible);
            effect.UpdateEffect();
            Assert.False(effect.IsVisible);
        }
        #endregion

        #region Enemy
        [Fact]
        public void BatWandersDown100AndRight300AtTheSpeedOfDifficulty3()
        {
            Enemy bat = new Enemy(new Rectangle(400, 100, 40, 40), 3);
            // Overrides the constructor's speed with 15, the difficulty-3 speed in the test name,
            // so the arithmetic below is fixed.
            bat.enemySpeed = 15;
            Rectangle farPlayer = new Rectangle(0, 380, 40, 80);
            // 15 does not divide 100: the 7th step down goes to 105 and turns back up.
            for (int i = 0; i < 7; i++)
            {
                bat.Bat(farPlayer, frame);
            }
            // From y 100, 190 is six steps of 15 down.
            Assert.Equal(190, bat.EnemyPosition.Y);
            Assert.True(bat.moveUp);
            for (int i = 7; i < 13; i++)
            {
                bat.Bat(farPlayer, frame);
            }
            // Six more steps of 15 take y from 190 back to 100.
            Assert.Equal(100, bat.EnemyPosition.Y);
            Assert.True(bat.moveDown);
            for (int i = 13; i < 20; i++)
            {
                bat.Bat(farPlayer, frame);
            }
            // x moves on every call: 20 calls of 15 take x from 400 to 700.
            Assert.Equal(700, bat.EnemyPositionX);
            Assert.True(bat.moveLeft);
            for (int i = 20; i < 40; i++)
            {
                bat.Bat(farPlayer, frame);
            }
            // 415 is 19 steps of 15 back from 700. The bat is already heading right again and
            // never dived at a player 400 to 700 px away.
            Assert.Equal(415, bat.EnemyPositionX);
            Assert.True(bat.moveRight);
            Assert.False(bat.enemyAttacking);
        }

        [Fact]
        public void BatNearThePlayerDivesThenSwoopsAwayAndWaitsASecond()
        {
            Enemy bat = new Enemy(new Rectangle(200, 200, 40, 40), 3);
            // Starting diagonally above and right of the player, 18 updates bring the bat into a
            // dive down to the player's top, 380, moving left.
            for (int i = 0; i < 18; i++)
            {
                bat.Bat(playerAtStart, frame);
            }
            Assert.True(bat.enemyAttacking);
            Assert.Equal(380, bat.EnemyPosition.Y);
            Assert.True(bat.EnemyPositionX < 200);

            bat.Bat(playerAtStart, frame);
            Assert.True(bat.enemySwoop);
            Assert.True(bat.hitRight);
            // The first swoop update sets hitRight and lifts the bat 5, from 380 to 375.
            Assert.Equal(375, bat.EnemyPosition.Y);
            int climbs = 0;
            // The cap of 100 only stops the loop if the swoop never ends.
            while (bat.enemySwoop && climbs < 100)
            {
                bat.Bat(playerAtStart, frame);
                climbs++;
            }
            Assert.False(bat.enemySwoop);
            Assert.True(bat.EnemyPosition.Y <= 130);
            // The wait left after the swoop is above 0 and at most 1.
            Assert.True(bat.delay > 0 && bat.delay <= 1);
        }

        [Fact]
        public void TankKeeps200AwayShootsEvery1Point5SecondsAndFlees()
        {
            // The tank's left edge is 210 from the player's right edge at 140.
            Enemy tank = new Enemy(new Rectangle(350, 380, 100, 80), 1);
            tank.Tank(playerAtStart, frame, floors, platforms);
            Assert.True(tank.enemyFired);
            // The shot starts 12 left of the tank's left edge, at y 413, which is 33 below the
            // tank's top.
            Assert.Equal(new Point(338, 413), tank.EnemyBulletPosition.Location);
            int updates = 1;
            while (tank.enemyFired && updates < 200)
            {
                tank.Tank(playerAtStart, frame, floors, platforms);
                updates++;
            }
            // The shot stays out for about 90 updates, 1.5 seconds at 60 per second. Meanwhile the
            // tank moves left to 300 and stays on the floor.
            Assert.InRange(updates, 89, 92);
            Assert.Equal(300, tank.EnemyPositionX);
            Assert.Equal(380, tank.EnemyPosition.Y);

            // With the player moved up to x 400, the tank steps 4 left, from 300 to 296, and stops
            // attacking.
            tank.Tank(new Rectangle(400, 380, 40, 80), frame, floors, platforms);
            Assert.Equal(296, tank.EnemyPositionX);
            Assert.False(tank.enemyAttacking);
        }

        [Fact]
        public void BasketballBouncesTurnsAfter400AndComesBackAtTheSpeedOfDifficulty3()
        {
            Enemy ball = new Enemy(new Rectangle(400, 380, 40, 40), 4);
            ball.enemySpeed = 15;
            ball.moveRight = true;
            bool landed = false;
            bool bounced = false;
            for (int i = 0; i < 27; i++)
            {
                ball.Basketball(floors, platforms);
                // Landing shows as a bottom at 460. A later bottom above 440 counts as a bounce.
                landed = landed || ball.EnemyPosition.Bottom == 460;
                bounced = bounced || (landed && ball.EnemyPosition.Bottom < 440);
            }
            Assert.True(bounced);
            // 15 does not divide 400: the ball turns one step past it, at 805.
            Assert.Equal(805, ball.EnemyPositionX);
            ball.Basketball(floors, platforms);
            // The next call moves back one step, to 790.
            Assert.Equal(790, ball.EnemyPositionX);
            for (int i = 28; i < 54; i++)
            {
                ball.Basketball(floors, platforms);
            }
            Assert.Equal(415, ball.EnemyPositionX);
            Assert.True(ball.moveRight);
        }

        [Fact]
        public void FootballerChargesLeftUntilItDiesPastTheEdge()
        {
            Enemy footballer = new Enemy(new Rectangle(500, 380, 59, 80), 2);
            // The first charge moves 10 left, from 500 to 490.
            footballer.Footballer(floors, platforms);
            Assert.Equal(490, footballer.EnemyPositionX);
            for (int i = 0; i < 60; i++)
            {
                footballer.Footballer(floors, platforms);
            }
            Assert.True(footballer.EnemyDead);
            // At x -60 its 59-pixel width puts its right edge at -1, wholly left of x 0.
            Assert.Equal(-60, footballer.EnemyPositionX);
        }

        [Fact]
        public void HazardBallRisesAndRespawns()
        {
            Enemy hazard = new Enemy(new Rectangle(300, 360, 100, 80), 1);
            hazard.Hazard();
            // The ball appears 40 right of the hazard's left edge and 20 above its top.
            Assert.Equal(new Point(340, 340), hazard.EnemyBulletPosition.Location);
            hazard.Hazard();
            // It rises 10 on the next call.
            Assert.Equal(330, hazard.EnemyBulletPosition.Y);
            int updates = 2;
            while (hazard.enemyFired && updates < 100)
            {
                hazard.Hazard();
                updates++;
            }
            Assert.Equal(new Point(340, 340), hazard.EnemyBulletPosition.Location);
            // 38 calls in all, counting the first two, bring the ball back to its starting point.
            Assert.Equal(38, updates);
        }

        [Fact]
        public void EnemyDiesAtZeroHealthOrPastTheLeftEdge()
        {
            Enemy tank = new Enemy(new Rectangle(500, 380, 100, 80), 1);
            tank.EnemyHealth = 0;
            // With health 0, the first update marks the tank dead.
            tank.Tank(playerAtStart, frame, floors, platforms);
            Assert.True(tank.EnemyDead);

            // x -260 with width 40 puts the bat's right edge at -220, and one update is enough for
            // it to die.
            Enemy bat = new Enemy(new Rectangle(-260, 100, 40, 40), 3);
            bat.Bat(playerAtStart, frame);
            Assert.True(bat.EnemyDead);
        }
        #endregion

        #region Gym_Boss
        /// <summary>
        /// Boss standing with its bottom at 460, its footballer to the right at 850, and three
        /// weights at the top of the screen at x 100, 300 and 500.
        /// </summary>
        Gym_Boss BossAsGame1Places()
        {
            Gym_Boss boss = new Gym_Boss(new Rectangle(660, 360, 40, 100));
            boss.FootballerPosition = new Rectangle(850, 380, 50, 100);
            boss.Weight1Position = new Rectangle(100, 0, 80, 60);
            boss.Weight2Position = new Rectangle(300, 0, 80, 60);
            boss.Weight3Position = new Rectangle(500, 0, 80, 60);
            return boss;
        }

        [Fact]
        public void BossWaitsTwoSecondsThenThrowsThreeDodgeballsThenSendsTheFootballer()
        {
            Gym_Boss boss = BossAsGame1Places();
            // 115 updates, just under two seconds, leave the boss unmoved and throwing nothing.
            for (int i = 0; i < 115; i++)
            {
                boss.BossBehavior(floors, frame);
            }
            Assert.Equal(new Rectangle(660, 360, 40, 100), boss.BossPosition);
            Assert.False(boss.ballTossed);

            int throws = 0;
            int updates = 0;
            while (!boss.Footballing && updates < 400)
            {
                bool tossed = boss.ballTossed;
                boss.BossBehavior(floors, frame);
                // A throw is counted when ballTossed turns from false to true, so a ball that
                // stays tossed over several updates counts once.
                if (!tossed && boss.ballTossed)
                {
                    throws++;
                }
                updates++;
            }
            Assert.Equal(3, throws);
            Assert.True(boss.Footballing);
            boss.BossBehavior(floors, frame);
            // The footballer's first step takes it 10 left, from 850 to 840.
            Assert.Equal(840, boss.FootballerPosition.X);
        }

        [Fact]
        public void BossJumpsWhenHitAndTheThirdJumpDropsTheWeights()
        {
            Gym_Boss boss = BossAsGame1Places();
            // Skips the opening wait so that the hits act at once.
            boss.BossDelay = 0;
            for (int jump = 1; jump <= 3; jump++)
            {
                boss.BossGotHit = true;
                boss.BossBehavior(floors, frame);
                Assert.False(boss.BossOnGround);
                Assert.True(boss.BossPosition.Y < 360);
                // Only the third jump starts the weights.
                Assert.Equal(jump == 3, boss.Weighting);
                int updates = 0;
                while (!boss.BossOnGround && updates < 100)
                {
                    boss.BossBehavior(floors, frame);
                    updates++;
                }
                Assert.Equal(460, boss.BossPosition.Bottom);
                // One update on the ground before the next hit.
                boss.BossBehavior(floors, frame);
            }
            // The weights have not moved yet when the third landing ends.
            Assert.Equal(new Point(100, 0), boss.Weight1Position.Location);
            for (int i = 0; i < 60; i++)
            {
                boss.BossBehavior(floors, frame);
            }
            Assert.True(boss.Weight1Position.Y > 0);
            // After 60 updates the first and third weights have fallen by the same amount.
            Assert.Equal(boss.Weight1Position.Y, boss.Weight3Position.Y);
        }

        [Fact]
        public void BossDiesAtZeroHealthOnceItsDelayIsOver()
        {
            Gym_Boss boss = BossAsGame1Places();
            boss.BossHealth = 0;
            boss.BossBehavior(floors, frame);
            // Zero health alone doesn't kill the boss while BossDelay is still running.
            Assert.False(boss.BossDead);
            boss.BossDelay = 0;
            boss.BossBehavior(floors, frame);
            Assert.True(boss.BossDead);
        }
        #endregion
    }
}
