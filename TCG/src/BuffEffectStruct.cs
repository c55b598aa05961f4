using System.Collections;

/// <summary>
/// One effect of a buff (BuffInfo.arrListBuffEffect): the effect id (a BATTLE_EFFECT_TYPE), its
/// target, its sound effect id, and its five parameters as boxed ints in table order.
/// </summary>
public struct BuffEffectStruct
{
    public int nBuffEffectID;
    public int nTarget;
    public int nEffectSEID;
    public ArrayList arrListBuffParam;
}
