/*
 * Reads the shipped level file with ReadLevel and checks the floors, platforms, enemy rectangles,
 * boss and edge it yields. It also checks that a missing file gives empty lists, and that a
 * Player1 updated against those lists stands, lands on a platform and dies in the gap. These tests
 * use the classes directly, with no window or GameRun.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace Middle_School_Mayhem.Tests
{
    /// <summary>
    /// The shipped level as ReadLevel reads it, and the player on it.
    /// </summary>
    public class LevelTests
    {
        [Fact]
        public void ShippedLevelBecomesFloorsPlatformsEnemiesBossAndEdge()
        {
            ReadLevel level = new ReadLevel();
            level.ReadFile("Content/MSM_level_1.txt");

            // Twenty-three floors, none at x 600, leave the gap the player test falls through. The
            // first floor, at 0,460, shows that floors are 100 wide.
            Assert.Equal(23, level.floorList.Count);
            Assert.DoesNotContain(level.floorList, floor => floor.FloorPosX == 600);
            Assert.Equal(new Rectangle(0, 460, 100, 20), level.floorList[0].FloorPos);
            Assert.Equal(new Rectangle[] { new Rectangle(500, 230, 100, 10), new Rectangle(300, 345, 100, 10), new Rectangle(400, 345, 100, 10) },
                         level.platformList.ConvertAll(platform => platform.PlatformPos));
            Assert.Equal(new Rectangle[] { new Rectangle(1000, 115, 40, 40) }, level.batPositions);
            Assert.Equal(new Rectangle[] { new Rectangle(900, 380, 40, 40) }, level.basketballPositions);
            Assert.Equal(new Rectangle[] { new Rectangle(1200, 380, 100, 80) }, level.tankPositions);
            Assert.Equal(new Rectangle[] { new Rectangle(1500, 360, 100, 80) }, level.hazardPositions);
            Assert.Equal(new Rectangle[] { new Rectangle(1800, 380, 59, 80) }, level.footballerPositions);
            Assert.Equal(new Rectangle[] { new Rectangle(2260, 360, 40, 100) }, level.gymBossPosition);
            Assert.Equal(2399, level.Edge);
        }

        [Fact]
        public void MissingLevelFileLeavesEveryListEmpty()
        {
            ReadLevel level = new ReadLevel();
            // A missing file is expected to leave every list empty and Edge at 0 rather than
            // throw.
            level.ReadFile("Content/no_such_level.txt");

            Assert.Empty(level.floorList);
            Assert.Empty(level.platformList);
            Assert.Empty(level.batPositions);
            Assert.Empty(level.gymBossPosition);
            Assert.Equal(0, level.Edge);
        }

        [Fact]
        public void PlayerStandsOnTheFloorJumpsOntoAPlatformAndDiesInTheGap()
        {
            ReadLevel level = new ReadLevel();
            level.ReadFile("Content/MSM_level_1.txt");
            Player1 player = new Player1();
            // At y 380, an 80-pixel-tall player's bottom is at 460, the top of the first floor, so
            // ten updates leave it standing.
            player.PlayerPosition = new Rectangle(100, 380, 40, 80);
            for (int i = 0; i < 10; i++)
            {
                player.UpdatePlayer(level.floorList, level.platformList);
                Assert.Equal(380, player.PlayerPosition.Y);
            }

            // Under the platform at x 300, y 345: up through it and down onto it
            player.PlayerPositionX = 320;
            // From x 320 the player is under the platform at 300,345. Forty updates carry it up
            // through the platform and down onto its top, with its bottom at 345.
            player.Jump();
            for (int i = 0; i < 40; i++)
            {
                player.UpdatePlayer(level.floorList, level.platformList);
            }
            Assert.Equal(345, player.PlayerPosition.Bottom);
            Assert.True(player.onGround);

            // x 630 to 670 lies over the missing floor at 600, so within 30 updates the player
            // falls and dies with health 0.
            player.PlayerPosition = new Rectangle(630, 380, 40, 80);
            for (int i = 0; i < 30; i++)
            {
                player.UpdatePlayer(level.floorList, level.platformList);
            }
            Assert.False(player.IsPlayerAlive);
            Assert.Equal(0, player.PlayerHealth);
        }
    }
}
