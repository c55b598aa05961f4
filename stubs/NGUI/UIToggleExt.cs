// Stand-in for the UI library (NGUI, as extended for this game): UIToggleExt, hands out toggle group numbers that no live toggle uses.
using UnityEngine;

public static class UIToggleExt
{
    /// <summary>The smallest positive group number that no other live toggle has.</summary>
    public static int GetIdelGroup(UIToggle toggle)
    {
        for (int g = 1; ; ++g)
        {
            bool used = false;
            foreach (UIToggle t in UIToggle.list)
                if (t != null && t != toggle && t.group == g) { used = true; break; }
            if (!used) return g;
        }
    }

    /// <summary>Puts the toggle in <paramref name="group"/>; when that is still int.MinValue (none picked yet), a free group is picked first.</summary>
    public static void GetIdelGroup(UIToggle toggle, ref int group)
    {
        if (group == int.MinValue) group = GetIdelGroup(toggle);
        toggle.group = group;
    }
}
