/*
 * Handler taking ViewHandlerArgs of T, where T must be a Unity Component.
 */
using UnityEngine;

namespace TCG
{
  public delegate void ViewHandlerDelegate<T>(ViewHandlerArgs<T> args) where T : Component;
}
