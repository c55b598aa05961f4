/*
 * Raises DataUpdated and looks up data handlers by name.
 */
using System;

namespace TCG
{
  public interface IDataModule
  {
    event EventHandler<DataUpdatedArgs> DataUpdated;

    IDataHandler GetDataHandler(string name);
  }
}
