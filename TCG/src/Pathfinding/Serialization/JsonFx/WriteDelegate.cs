/*
 * Typed custom write hook that takes the JsonWriter and a T value.
 */
namespace Pathfinding.Serialization.JsonFx
{
  public delegate void WriteDelegate<T>(JsonWriter writer, T value);
}
