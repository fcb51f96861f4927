/*
 * Declares shared enums, plain data structs, a tool interface and a version constant. Nothing here
 * runs or holds state. Most enums number their members implicitly from zero, so a member's stored
 * integer depends on where it sits, and adding a member anywhere but the end renumbers every
 * member after it.
 */
using UnityEngine;



/// <summary>
/// Numbering starts at 1, so default(AnimatorCutsceneAction), which is what an unassigned field
/// holds, is 0 and matches no member.
/// </summary>
public enum AnimatorCutsceneAction
{
    Trigger = 1,
    Bool = 2,
    Float = 3,
    Int = 4,
    Clip = 5
}

/// <summary>
/// Serializable lets Unity store this struct when it is a field of a serialized component. A new
/// BeadInfo is inactive with type ColorBuddy, since both fields default to zero.
/// </summary>
[System.Serializable]
public struct BeadInfo
{
    public bool active;
    public CollectibleType type;
}

public enum BirdState
{
    Idle,                   // 0
    TakingOff,              // 1
    FlyingToMidPoint1,      // 2
    FlyingToPickUp,         // 3
    PickingUp,              // 4    
    FlyingToMidPoint2,      // 5
    FlyingToDropOff,        // 6
    DroppingOff,            // 7
    FlyingToNest,           // 8
    Landing                 // 9
}

public enum CameraCutsceneAction
{
    Start = 0,
    Update = 1,
    End = 2,
    Shake = 3
}
public enum CameraTransitionType
{
    Decelerating = 0,
    Accelerating = 1,
    Smooth = 2,
    Instant = 3
};

public enum CinematicTarget
{
    Position = 0,
    Object = 1
};

public enum CollectibleType
{
    ColorBuddy = 0,
    HeartPiece = 1,
    PuzzlePiece = 2,
    Pencil = 3
}

/// <summary>
/// There are two IDs per level, numbered so that LevelNxK = (N - 1) * 2 + (K - 1). For example,
/// Level4x2 = 3 * 2 + 1 = 7, and Level7x2 = 13 is the largest.
/// </summary>
public enum ColorBuddyID
{
    Level1x1 = 0,
    Level1x2 = 1,

    Level2x1 = 2,
    Level2x2 = 3,

    Level3x1 = 4,
    Level3x2 = 5,

    Level4x1 = 6,
    Level4x2 = 7,

    Level5x1 = 8,
    Level5x2 = 9,

    Level6x1 = 10,
    Level6x2 = 11,

    Level7x1 = 12,
    Level7x2 = 13,
}

public enum ControlPanelTarget
{
    None,
    Lever1,
    Button,
    Lever2
}

public enum CreatureAction
{
    None = 0,
    Dying = 1,
    Dead = 2,
    Chasing = 3,
    Wandering = 4,
    Fleeing = 5,
    Hiding = 6,
    Appearing = 7,
    Patroling = 8,
    Guarding = 9,
    Transforming = 10,
    Frozen = 11,
    Special1 = 12,
    Special2 = 13,
    Special3 = 14,
    Attack1 = 15,
    Attack2 = 16,
    Attack3 = 17,
    Warning1 = 18,
    Warning2 = 19,
    Warning3 = 20,
    Hit = 21
}
public enum CreatureAttitude
{
    Neutral = 0,
    Frightened = 1,
    Hostile = 2,
    Curious = 3
}

public enum CreatureMood
{
    Happy = 0,
    Confident = 1,
    Worried = 2
}

public enum CutsceneInstructionType
{
    None = 0,
    Stickman = 1,
    Animator = 2,
    Camera = 3
}

public enum DamageSource
{
    Generic,
    Ink,
    Rat,
    FlameRock,
    Drill,
    Sword,
    Evil,
    GiantSnake,
    InkDestroy,
    Fire,
    Bird,
    Karma

}

public enum DrawingSplitMode
{
    None,
    ByInteractable,
    LineAABB,
    PerLine,
    ByIntersection
}

public enum DrawingType
{
    Stickman,
    Leaf, // leaf
    Wire, // wire
    Egg, // egg
    Rain, // rain
    Ice, // ice
    Pickaxe, // pickaxe
    Sword, // sword
    Key, // key
    Friend // friend
}

public enum EggState
{
    None,
    Rotting,
    Shaking,
    Hatching,
    HatchFinished,
    Eatting,
    Spotted
}

/// <summary>
/// Only the first five values are written in comments. Counting on, LightGreen is 28 and None is
/// 29, while the default value 0 is DamageRed, not None.
/// </summary>
public enum EpicColor
{
    DamageRed,      // 0
    StickmanGray,   // 1
    Brown,          // 2
    Peach,          // 3
    LightPeach,     // 4 
    AirForceBlue,
    BlizzardBlue,
    Purple,
    LightPurple,
    HunterGreen,
    LightHunterGreen,
    DarkTurqoise,
    LightTurquoise,
    DarkRed,
    LightRed,
    Pink,
    LightPink,
    Orange,
    OrangeYellow,
    Yellow,
    LightYellow,
    DarkGray,
    Gray,
    LightGray,
    White,
    DarkBlue,
    Blue,
    Green,
    LightGreen,
    None
}

public enum FXType
{
    Alert,
    Bite,
    Claw,        
    Hit,
    Slash
}

public enum Facing
{
    Left,
    Right
}

public enum GameAchievement
{
    FirstColorBuddy,
    FirstPuzzlePiece,
    FirstHeartContainer,
    BeatFirstBoss,
    DefeatEvilInk,
    SaveFriend,
    BacktrackForItem,
    CollectionComplete,
    BacktrackToCastle,
    ShareADrawing,
    DrawnBelowFinalBoss,
    DrawnBelowFinalFinalBoss,
    DrawnBelowAllItems,
    DrawnBelowNoHearts,
    DrawnBelowHardcore,
    DrawnBelowSpeedRun,
    DrawnBelowGauntlet,
    DrawnBelowBushBossNoDamage,
    DrawnBelowDragonBossNoDamage,
    DrawnBelowAllMap
}

public static class GameVersion
{
    /// <summary>
    /// A const string is copied into each compiled caller, so code built in another assembly keeps
    /// the old text until that assembly is rebuilt.
    /// </summary>
    public const string Version = "1.2.0.10";
}

public enum GoblinKingArmState
{
    None,
    MovingUp,
    MovingDown,
    IdleLong,
    Resetting,
    IdleShort,
    Clawing,
    Stuck
}


public enum GraphicsLevel
{
    Auto = 0,
    Low = 1,
    Med = 2,
    High = 3
}

/// <summary>
/// None comes last, so the default Hand is Left, not None.
/// </summary>
public enum Hand
{
    Left,
    Right,
    None
}

public enum HatchType
{
    None,
    Bird,
    FatBird,
    BlueDragon,
    RedDragon

}

public enum HorizontalAlignment
{
    Center,
    Left,
    Right
}


/// <summary>
/// toolSpeed can only be read through the interface, while the other four properties can also be
/// set.
/// </summary>
public interface ITool
{
    bool masterTool { get; set; }
    ToolType toolType { get; set; }
    EpicColor toolColor { get; set; }
    float toolPower { get; set;}
    float toolSpeed { get; }

    void PlayInteractAnimation();
    void SetHand(Hand newHand, Transform handTransform);
}


public struct Intersection
{    
    public LineSegment segment1;
    public LineSegment segment2;
    public Vector3 point;
}

/// <summary>
/// Unknown = 0 is also the default, and each LevelN has the value N, so a level number casts
/// straight to the matching LevelID.
/// </summary>
public enum LevelID
{
    Unknown = 0,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
    Level5 = 5,
    Level6 = 6,
    Level7 = 7,
    Level8 = 8
}


/// <summary>
/// Although this is a struct, points is a List, which is a reference type. Copying a LineData
/// therefore shares the same list, and a change made through one copy shows in the other.
/// </summary>
public struct LineData
{
    public bool simplified;
    public Vector4Data color;
    public float thickness;
    public System.Collections.Generic.List<Vector3Data> points;
    public int zIndex;
}


public enum LineDeaths
{
    None,
    Implode,
    Jaggy,
    Spin,
    Melt,
    SuckTowardsPoint
}


public enum LineMeshType
{
    XY,
    XZ,
    XYZ
}

public struct LineSegment
{
    public Line parentLine;
    public Vector3 point1;
    public Vector3 point2;
}


public enum LiquidType
{
    Ink,
    Water,
    Lava,
    Combined
}

/// <summary>
/// With no access modifier this enum is internal. HasMatch gets 2 by following HasSymbol, and
/// HasSymbolAndMatch is 3, the bitwise OR of 1 and 2, though the enum is not marked Flags.
/// </summary>
enum MatchState
{
    HasSymbol = 1,
    HasMatch,
    HasSymbolAndMatch
}
