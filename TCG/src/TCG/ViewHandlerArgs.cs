namespace TCG
{
    /// <summary>
    /// What a view responder gets: the bound component, the changed field and its module.
    /// </summary>
    public class ViewHandlerArgs<T>
    {
        public T target;

        public DataHandler updateData;

        public IDataModule dataMdl;
    }
}
