/*
 * Declares one parameterless Register method that implementing types provide.
 */
using UnityEngine;
using teltaRix;
using TCG;
    public interface ILuaWrap
    {
        void Register();
    }
