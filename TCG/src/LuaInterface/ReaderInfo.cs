/*
 * State carried through LuaChunkReader: the chunk text and a finished flag.
 */
namespace LuaInterface
{
  public struct ReaderInfo
  {
    public string chunkData;
    public bool finished;
  }
}
