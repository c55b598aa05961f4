/*
 * Holds a static base vitality increase of 60 for level-ups.
 */
using UnityEngine;

public struct LevelUpData
{
    public static int BASE_VITALITYUP = 60;
}
