/*
 * Declares shared contracts and enumerations with no behaviour of their own: single-method
 * interfaces for look, outline, player-panel and font changes, an animation interface, and enums
 * for deactivation causes, hints, hunted figures, absorbers, targets and special kinds.
 */
using UnityEngine;

public interface ILookChangeable
{
    void ChangePlayersLook(Figure Fg);
}

public interface ICanbeAnimated
{
    /// <summary>
    /// Write-only, so implementers must accept a selected object but callers cannot read it back
    /// through this interface.
    /// </summary>
    GameObject SELECTED
    {
        set;
    }

    Animator ANIMATOR
    {
        set;
        get;
    }
}

public interface IOutlineable
{
    void ChangeOutline(bool a, Color c);
}

public interface IPlayerPanelReflector
{
    void UpdatePlayerInfo();
}

public interface IFontChanger
{
    void ChangeFont();
}

public enum DeactivateStatus { killedByPlayer, outOfBorder, killedByBrick, killedByProjectile, playerWasWounded, killedByGrenade, killedByLava, playerReciveFlith, disappear}

public enum HintType { weapon, especial}

public enum HuntedFigure { King, Pawn, KnightStatic, KnightPatrol, RookStatic, RookPatrol, BishopStatic, BishopPatrol, QweenStatic, QweenPatrol}

public enum AbsorberType { player, support, ball, warlock, thief}

public enum TypesOfTarget { lines, health, corruption, killingByColumn, useBonus, killedWithBonus, killLikeChess}

public enum SpecialType { usual, bonusBearer, wanted, bifurcating, thief, infected}
