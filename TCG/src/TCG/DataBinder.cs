using System;
using System.Collections.Generic;
using UnityEngine;

namespace TCG
{
    /// <summary>
    /// Binds responders to one field of a data module (or, with no field, to all of them): a
    /// responder runs when that field changes, when the whole module is committed, and on Refresh.
    /// </summary>
    public class DataBinder
    {
        class Binding
        {
            public IDataModule dataMdl;
            public string field;
            public Action respond;
            public EventHandler<DataUpdatedArgs> onUpdated;
        }

        readonly List<Binding> _bindings = new List<Binding>();

        public void Bind<T>(ViewHandlerDelegate<T> responder, T target, IDataModule dataMdl, string field)
            where T : Component
        {
            var binding = new Binding { dataMdl = dataMdl, field = field };
            binding.respond = () => responder(new ViewHandlerArgs<T>
            {
                target = target,
                updateData = field == null ? null : dataMdl.GetDataHandler(field) as DataHandler,
                dataMdl = dataMdl
            });
            binding.onUpdated = (sender, e) =>
            {
                // A null field binds the responder to every change of the module.
                if (field == null || e.Data.Name == field || e.Data.Name == "$ANY$")
                {
                    binding.respond();
                }
            };
            dataMdl.DataUpdated += binding.onUpdated;
            _bindings.Add(binding);
        }

        public void Refresh()
        {
            foreach (var it in _bindings.ToArray())
            {
                it.respond();
            }
        }

        public void UnbindAll()
        {
            foreach (var it in _bindings)
            {
                it.dataMdl.DataUpdated -= it.onUpdated;
            }
            _bindings.Clear();
        }
    }
}
