using System;

namespace TCG
{
    /// <summary>
    /// A named value slot of a data module; every write raises updateHandler.
    /// </summary>
    public class DataHandler : IDataHandler
    {
        object _value;

        public Action<IDataHandler> updateHandler;

        public string Name { get; set; }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaiseUpdateHandler();
            }
        }

        public void RaiseUpdateHandler()
        {
            if (updateHandler != null)
            {
                updateHandler(this);
            }
        }
    }
}
