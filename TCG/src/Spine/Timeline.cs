/*
 * Applies a timeline between two times to a skeleton, blended by alpha, with events collected into
 * a list.
 */
using System.Collections.Generic;

namespace Spine
{
  public interface Timeline
  {
    void Apply(Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
  }
}
