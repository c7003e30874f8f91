/*
 * Gathers game-wide enumerations for animation states, end-game results, traps, pillars, weapons
 * and bonuses, power kinds and board figures, with no logic of its own.
 */
using UnityEngine;

public enum AnStatus { none, bounce, pushApartX, increasing, wiggle, departure, inPoint }

public enum EndGameType { tutorialWin, tutorialDefeat, infinityWin,infinityDefeat}

/// <summary>
/// Internal rather than public, so it is visible only inside its own assembly.
/// </summary>
internal enum SwordStatus { hesitate, falls, sleeping}

public enum TrapType { flith, poison, spikes}

public enum FreskaStatus { removed, crashes, remains}

public enum Foundation { foundResting,foundSturmVictory,foundSturmDefeat,foundRetreatDefeat,foundSabotageDefeat,foundSabotageVictory}

public enum PillarType { Sanctuary,Healer,Cleaner,Lava}

/// <summary>
/// Members take implicit values in declaration order from none = 0, so inserting or reordering
/// entries shifts every later member's integer wherever values are stored numerically.
/// </summary>
public enum WeaponType
{ none, rocket, threeRocket, starfall, grenade, curse, respect, jericho, support, rage, vampirism, lava, giftOfFate, purify, shift, teleport,
    columns, poisonTrap, corruptionTrap, spikeTrap, 
    vitality, corruption, patronage,
    postulates, gloryPoints, dangerLevel, revelations,
    lightBall,taunt,transmute,
    moses, oHara, rays, combo,blockator,
    modeEntrapment,modeSpellbound,modePsycho,modeWarlock,modeAcid,modeSpecial,
    modeCaches,modeObstacles,modeHostages,modePillars,
    blessBloodGoblet,blessMagicInflux,blessTrembling,blessHoliness,blessMagicDraw,
    blessRoyalRevilations,blessAngel,blessCursedTome,blessCrownWeakness,blessBlindQween,blessSusanin

}

public enum Powered { none, flith, energy,both}

public enum Figure { Pawn, Bishop, Rook, King, Qween, Knight, Trappo, Barricade, Warlock, Hostage, Pillar}
