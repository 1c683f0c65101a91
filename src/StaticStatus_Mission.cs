/*
 * Static mission configuration and progress, grouped in nested classes. NowMission holds state for
 * the mission in play plus the highest unlocked mission number. Mission_1 to Mission_12 each hold
 * a cleared flag and a fixed setup: enemy level range, enemy and boss name lists, spawn caps and a
 * scene name. The numbered classes share one shape but are separate types, so code selects them by
 * number, as the mission select screen does. Missions 3, 6, 9 and 12 use DinoSimulator_Play_3 with
 * an enemy cap of 0 and a single CARNOTAURUS_Boss.
 */
using UnityEngine;

public class StaticStatus_Mission : MonoBehaviour {

    /// <summary>
    /// The initial values here are not those of Mission_1. The enemies are three TRICERATOPS and
    /// the boss is CARNOTAURUS_Boss.
    /// </summary>
    public class NowMission
    {
        /// <summary>
        /// Highest mission number that may be selected; the select screen locks any mission above
        /// it.
        /// </summary>
        public static int nowUnlockMission;
        public static int nowEnemyNumber;
        public static int nowBossNumber;

        public static string sceneName;
        public static bool isGameEnd;
        public static bool isWaitStageClear;

        public static int missionNumber = 1;
        public static int minLevel = 1;
        public static int maxLevel = 10;
        public static string[] enemyName = { "TRICERATOPS", "TRICERATOPS", "TRICERATOPS" };
        public static int maxEnemyNumber = 10;
        /// <summary>
        /// Only NowMission carries spawn intervals; no Mission_N class defines them.
        /// </summary>
        public static int timeToSpawnEnemy = 5;
        public static string[] bossName = { "CARNOTAURUS_Boss" };
        public static int maxBossNumber = 1;
        public static int timeToSpawnBoss = 5;

        /// <summary>
        /// Separate from the per-mission isCleared flags, and unlike them explicitly initialised to
        /// false.
        /// </summary>
        public static bool isCleared = false;
    }

    public class Mission_1
    {
        /// <summary>
        /// Read by the select screen, which shows the cleared label only when this is true and the
        /// mission is unlocked.
        /// </summary>
        public static bool isCleared;

        public static int missionNumber = 1;
        /// <summary>
        /// Enemy levels span 1 to 10 inclusive. The regular missions step up in tens: 11–20, 21–30,
        /// up to 71–80.
        /// </summary>
        public static int minLevelEnemy = 1;
        public static int maxLevelEnemy = 10;
        /// <summary>
        /// Four entries with COMPSOGNATHUS in 2 of the 4 slots. Every four-name mission lists its
        /// first name twice.
        /// </summary>
        public static string[] enemyName = { "COMPSOGNATHUS", "COMPSOGNATHUS", "OVIRAPTOR", "TRICERATOPS" };
        public static string[] bossName = { "COMPSOGNATHUS_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        /// <summary>
        /// Regular missions alternate scenes: 1, 4, 7 and 10 load DinoSimulator_Play_1, while 2, 5,
        /// 8 and 11 load DinoSimulator_Play_2.
        /// </summary>
        public static string sceneName = "DinoSimulator_Play_1";
    }

    public class Mission_2
    {
        public static bool isCleared;

        public static int missionNumber = 2;
        /// <summary>
        /// Levels 11 to 20 continue directly after Mission_1's range.
        /// </summary>
        public static int minLevelEnemy = 11;
        public static int maxLevelEnemy = 20;
        public static string[] enemyName = { "DILOPHOSAURUS", "DILOPHOSAURUS", "RAPTOR", "PERASAUROLOPHUS" };
        public static string[] bossName = { "DILOPHOSAURUS_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_2";
    }

    public class Mission_3
    {
        public static bool isCleared;

        public static int missionNumber = 3;
        /// <summary>
        /// Min and max are equal, so enemies sit at level 20, the top of Mission_2's range.
        /// </summary>
        public static int minLevelEnemy = 20;
        public static int maxLevelEnemy = 20;
        public static string[] enemyName = { "DIMETRODON"};
        public static string[] bossName = { "CARNOTAURUS_Boss" };

        /// <summary>
        /// With a regular enemy cap of 0, only the single boss allowed by maxBossNumber is left,
        /// despite the one DIMETRODON entry.
        /// </summary>
        public static int maxEnemyNumber = 0;
        public static int maxBossNumber = 1;

        /// <summary>
        /// Every third mission loads this scene.
        /// </summary>
        public static string sceneName = "DinoSimulator_Play_3";
    }

    public class Mission_4
    {
        public static bool isCleared;

        public static int missionNumber = 4;
        /// <summary>
        /// Levels resume at 21, right after the fixed level 20 of Mission_3.
        /// </summary>
        public static int minLevelEnemy = 21;
        public static int maxLevelEnemy = 30;
        public static string[] enemyName = { "DIMETRODON", "DIMETRODON", "BRACHIOSAURUS", "OVIRAPTOR" };
        public static string[] bossName = { "DIMETRODON_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_1";
    }

    public class Mission_5
    {
        public static bool isCleared;

        public static int missionNumber = 5;
        public static int minLevelEnemy = 31;
        public static int maxLevelEnemy = 40;
        /// <summary>
        /// ANKYLOSAURUS and TRICERATOPS each fill 2 of the 4 slots.
        /// </summary>
        public static string[] enemyName = { "ANKYLOSAURUS", "ANKYLOSAURUS", "TRICERATOPS", "TRICERATOPS" };
        public static string[] bossName = { "ANKYLOSAURUS_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_2";
    }

    public class Mission_6
    {
        public static bool isCleared;

        public static int missionNumber = 6;
        /// <summary>
        /// Fixed at level 40, the top of Mission_5's range, with the same enemy cap 0,
        /// CARNOTAURUS_Boss and Play_3 scene as Mission_3.
        /// </summary>
        public static int minLevelEnemy = 40;
        public static int maxLevelEnemy = 40;
        public static string[] enemyName = { "DIMETRODON" };
        public static string[] bossName = { "CARNOTAURUS_Boss" };

        public static int maxEnemyNumber = 0;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_3";
    }

    public class Mission_7
    {
        public static bool isCleared;

        public static int missionNumber = 7;
        /// <summary>
        /// Levels 41 to 50 resume after Mission_6's fixed 40.
        /// </summary>
        public static int minLevelEnemy = 41;
        public static int maxLevelEnemy = 50;
        public static string[] enemyName = { "STEGOSAURUS", "STEGOSAURUS", "PERASAUROLOPHUS", "BRACHIOSAURUS" };
        public static string[] bossName = { "STEGOSAURUS_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_1";
    }

    public class Mission_8
    {
        public static bool isCleared;

        public static int missionNumber = 8;
        public static int minLevelEnemy = 51;
        public static int maxLevelEnemy = 60;
        public static string[] enemyName = { "TRICERATOPS", "TRICERATOPS", "ANKYLOSAURUS", "RAPTOR" };
        public static string[] bossName = { "TRICERATOPS_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_2";
    }

    public class Mission_9
    {
        public static bool isCleared;

        public static int missionNumber = 9;
        /// <summary>
        /// Fixed at level 60, the top of Mission_8's range, in the same boss-only shape as Missions
        /// 3 and 6.
        /// </summary>
        public static int minLevelEnemy = 60;
        public static int maxLevelEnemy = 60;
        public static string[] enemyName = { "DIMETRODON" };
        public static string[] bossName = { "CARNOTAURUS_Boss" };

        public static int maxEnemyNumber = 0;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_3";
    }

    public class Mission_10
    {
        public static bool isCleared;

        public static int missionNumber = 10;
        /// <summary>
        /// Levels 61 to 70 resume after Mission_9's fixed 60.
        /// </summary>
        public static int minLevelEnemy = 61;
        public static int maxLevelEnemy = 70;
        public static string[] enemyName = { "T-REX", "T-REX", "STEGOSAURUS", "BRACHIOSAURUS" };
        public static string[] bossName = { "T-REX_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_1";
    }

    public class Mission_11
    {
        public static bool isCleared;

        public static int missionNumber = 11;
        public static int minLevelEnemy = 71;
        public static int maxLevelEnemy = 80;
        public static string[] enemyName = { "SPINOSAURUS", "SPINOSAURUS", "T-REX", "ANKYLOSAURUS" };
        public static string[] bossName = { "SPINOSAURUS_Boss" };

        public static int maxEnemyNumber = 10;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_2";
    }

    public class Mission_12
    {
        public static bool isCleared;

        public static int missionNumber = 12;
        /// <summary>
        /// The last mission: fixed at level 80, the top of Mission_11's range, in the same shape as
        /// Missions 3, 6 and 9.
        /// </summary>
        public static int minLevelEnemy = 80;
        public static int maxLevelEnemy = 80;
        public static string[] enemyName = { "DIMETRODON" };
        public static string[] bossName = { "CARNOTAURUS_Boss" };

        public static int maxEnemyNumber = 0;
        public static int maxBossNumber = 1;

        public static string sceneName = "DinoSimulator_Play_3";
    }
}
