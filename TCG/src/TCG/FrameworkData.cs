/*
 * Provides a small data-binding layer for UI views. DataContainer subclasses declare public
 * DataHandler fields, typed here for numbers, strings, lists and dictionaries, and any update a
 * handler reports is forwarded as the container's DataUpdated event carrying that handler.
 * Containers are kept one per concrete type in DataRepository.GlobalRepo. DataInjector fills a
 * ViewMediator's null private module fields from that repository, and can register modules only
 * for the duration of one injection. ViewMediator binds responders to module fields through a
 * DataBinder, wires buttons and inputs, refreshes bindings on Start and releases them on
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace TCG
{
    #region IDataHandler

    /// <summary>
    /// Typed view of a boxed struct; the getter returns default(T), such as 0 for int, while
    /// nothing is stored, and the unboxing cast expects the stored object to be exactly a T.
    /// </summary>
    public class NumDataHandler<T> : DataHandler
        where T : struct, IComparable<T>
    {
        public T Value
        {
            get
            {
                return base.Value == null ? default(T) : (T)base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
    }

    public class StrDataHandler : DataHandler
    {
        public string Value
        {
            get
            {
                return base.Value as string;
            }
            set
            {
                // The write is skipped only when the current value is non-empty and equal to the
                // new one, so assigning "abc" over "abc" does nothing, while null over null or ""
                // over "" still reaches the base setter.
                if (!string.IsNullOrEmpty(Value) && Value == value)
                    return;
                base.Value = value;
            }
        }
    }

    /// <summary>
    /// Add, AddRange and Remove edit the stored list in place and then call RaiseUpdateHandler;
    /// replacing the whole list goes through Value instead.
    /// </summary>
    public class ListDataHandler<T> : DataHandler
    {
        public List<T> Value
        {
            get
            {
                return base.Value as List<T>;
            }
            set
            {
                base.Value = value;
            }
        }

        public void Add(T item)
        {
            var list = Value;
            // With no list stored, the item is dropped and no update is raised.
            if (list != null)
            {
                list.Add(item);
                RaiseUpdateHandler();
            }
        }

        public void AddRange(IEnumerable<T> item)
        {
            var list = Value;
            if (list != null)
            {
                list.AddRange(item);
                RaiseUpdateHandler();
            }
        }

        public void Remove(T item)
        {
            var list = Value;
            if (list != null)
            {
                // An update is raised only when the item was actually found and removed.
                if (list.Remove(item))
                {
                    RaiseUpdateHandler();
                }
            }
        }
    }

    public class DictDataHandler<K, V> : DataHandler
    {
        public Dictionary<K, V> Value
        {
            get
            {
                return base.Value as Dictionary<K, V>;
            }
            set
            {
                base.Value = value;
            }
        }

        public void Add(K key, V value)
        {
            var dict = Value;
            if (dict != null)
            {
                // Dictionary.Add throws on a duplicate key, so in that case no update is raised.
                dict.Add(key, value);
                RaiseUpdateHandler();
            }
        }

        public void Remove(K key)
        {
            var dict = Value;
            if (dict != null)
            {
                if (dict.Remove(key))
                {
                    RaiseUpdateHandler();
                }
            }
        }
    }
    #endregion

    public sealed class DataInjector : Singleton<DataInjector>
    {
        public void Inject(GameObject go)
        {
            var viewMdl = go.GetComponent<ViewMediator>();
            Inject(viewMdl);
        }

        /// <summary>
        /// Registering replaces any module of the same concrete type, and the unregister afterwards
        /// removes that type outright, so a module registered earlier under it is not restored.
        /// </summary>
        public void Inject(GameObject go, IDataModule dataMdl)
        {
            DataRepository.GlobalRepo.RegisterDataModule(dataMdl);
            Inject(go);
            DataRepository.GlobalRepo.UnregisterDataModule(dataMdl);
        }

        public void Inject(GameObject go, params IDataModule[] dataMdls)
        {
            // All modules are registered before the single injection pass, so a view that needs
            // several gets them together.
            foreach (var it in dataMdls)
            {
                DataRepository.GlobalRepo.RegisterDataModule(it);
            }
            Inject(go);
            foreach (var it in dataMdls)
            {
                DataRepository.GlobalRepo.UnregisterDataModule(it);
            }
        }

        void Inject(object target)
        {
            if (target == null)
                return;
            // Reads only non-public instance fields of the runtime type; reflection does not
            // return private fields declared in base classes for this call.
            var propInfos = target.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var it in propInfos)
            {
                if (!typeof(IDataModule).IsAssignableFrom(it.FieldType))
                    continue;
                // A field that already holds a module is left alone, so a preset module takes
                // precedence over the repository.
                if (it.GetValue(target) != null)
                    continue;
                // The lookup uses the exact field type, while registration keys by concrete type,
                // so a field declared as an interface or base class is filled only if a module was
                // registered under that exact type.
                var dataMdl = DataRepository.GlobalRepo.FetchDataModule(it.FieldType);
                if (dataMdl == null)
                {
                    // A missing module throws instead of leaving the field null.
                    throw new NullReferenceException(string.Format("Fail to inject {0} into {1}", it.FieldType, target));
                }
                it.SetValue(target, dataMdl);
            }
        }
    }

    #region DataContainer
    /// <summary>
    /// Carries the handler that changed; for Commit it is a placeholder handler named "$ANY$".
    /// </summary>
    public class DataUpdatedArgs : EventArgs
    {
        public DataUpdatedArgs(DataHandler data)
        {
            Data = data;
        }

        public DataHandler Data { get; private set; }
    }

    public abstract class DataContainer : IDataModule
    {
        /// <summary>
        /// Maps each handler's field name to its handler; filled once in the constructor.
        /// </summary>
        readonly Dictionary<string, DataHandler> _keyMap = new Dictionary<string, DataHandler>();

        /// <summary>
        /// Derived field initializers have already run when this body executes, so handlers created
        /// inline are kept and wired. A handler assigned later in a derived constructor body would
        /// replace the wired instance and would not be linked.
        /// </summary>
        public DataContainer()
        {
            var type = GetType();
            var fs = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
            foreach (var it in fs)
            {
                if (!typeof(DataHandler).IsAssignableFrom(it.FieldType))
                    continue;
                var name = it.Name;
                // A null field gets a new instance through the handler type's parameterless
                // constructor.
                if (it.GetValue(this) == null)
                {
                    it.SetValue(this, Activator.CreateInstance(it.FieldType));
                }
                var ids = it.GetValue(this) as DataHandler;
                // The field name becomes the handler's key here and the name listeners see in
                // DataUpdatedArgs.
                ids.Name = name;
                ids.updateHandler += OnDataUpdated;
                _keyMap.Add(name, ids);
            }
        }

        #region IDataModule

        public event EventHandler<DataUpdatedArgs> DataUpdated;

        /// <summary>
        /// Signals a change without naming a field; listeners receive the name "$ANY$" and a null
        /// value.
        /// </summary>
        public void Commit()
        {
            if (DataUpdated != null)
            {
                DataUpdated.Invoke(this, new DataUpdatedArgs(new DataHandler() { Name = "$ANY$", Value = null }));
            }
        }

        /// <summary>
        /// Invokes every handler's update delegate, which includes OnDataUpdated, so DataUpdated
        /// fires once per field, in dictionary order, along with any other subscribers.
        /// </summary>
        public void Refresh()
        {
            foreach (var it in _keyMap)
            {
                it.Value.updateHandler(it.Value);
            }
        }

        public IDataHandler GetDataHandler(string name)
        {
            return this[name];
        }
        #endregion


        /// <summary>
        /// An unknown name returns null rather than throwing.
        /// </summary>
        public DataHandler this[string name]
        {
            get
            {
                DataHandler ids = null;
                _keyMap.TryGetValue(name, out ids);
                return ids;
            }
        }

        /// <summary>
        /// Relays a handler's update as the container's event, with that handler as the data.
        /// </summary>
        void OnDataUpdated(IDataHandler sender)
        {
            var target = (DataHandler)sender;
            if (DataUpdated != null)
            {
                DataUpdated.Invoke(this, new DataUpdatedArgs(target));
            }
        }
    }
    #endregion

    public class DataRepository
    {
        /// <summary>
        /// Holds at most one module per type key.
        /// </summary>
        readonly Dictionary<Type, IDataModule> repo = new Dictionary<Type, IDataModule>();

        public static readonly DataRepository GlobalRepo = new DataRepository();

        /// <summary>
        /// Creates T only when absent; an existing instance is kept, so repeated calls are
        /// harmless.
        /// </summary>
        public void RegisterDataModule<T>()
            where T : IDataModule, new()
        {
            var t = typeof(T);
            IDataModule dataMdl;
            if (!repo.TryGetValue(t, out dataMdl))
            {
                dataMdl = new T();
                repo.Add(t, dataMdl);
            }
        }

        public void RegisterDataModule(IDataModule dataMdl)
        {
            Type realType = dataMdl.GetType();
            // Overwrites any module already stored under the same concrete type.
            repo[realType] = dataMdl;
        }

        public void UnregisterDataModule<T>()
            where T : IDataModule, new()
        {
            // Removes by the declared T only; a module registered by instance under a derived type
            // stays.
            repo.Remove(typeof(T));
        }

        public void UnregisterDataModule(IDataModule dataMdl)
        {
            if (null != dataMdl)
                repo.Remove(dataMdl.GetType());
        }

        public void Clear()
        {
            repo.Clear();
        }

        public T FetchDataModule<T>()
            where T : IDataModule
        {
            // A missing module comes back as null for reference-type T.
            return (T)FetchDataModule(typeof(T));
        }

        public IDataModule FetchDataModule(Type dataType)
        {
            IDataModule dataMdl;
            if (repo.TryGetValue(dataType, out dataMdl))
            {
                return dataMdl;
            }
            return null;
        }
    }

    public abstract class ViewMediator : MonoBehaviour
    {
        private DataBinder _dataBinder;

        protected DataBinder dataBinder
        {
            // Created on first use; Start and OnDestroy check the backing field, so a view that
            // never binds creates no binder.
            get { return _dataBinder = _dataBinder ?? new DataBinder(); }
        }

        protected void RespondData(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<Component> responder)
        {
            dataBinder.Bind(responder, this, interestDataMdl, interestDataField);
        }

        /// <summary>
        /// The child is resolved relative to this object through MGUtility before binding.
        /// </summary>
        protected void RespondData<T>(string childPath, IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<T> responder)
            where T : Component
        {
            var childCompt = MGUtility.GetCompt<T>(gameObject, childPath);
            dataBinder.Bind(responder, childCompt, interestDataMdl, interestDataField);
        }

        void CheckAndPlaySFX(GameObject go)
        {
            Singleton<SoundManager>.Instance.FromPatchToClick(go); // 所有界面的按钮，都可以添加播放点击音效
        }

        protected void RespondButtonClick(GameObject childObj, UIEventListener.VoidDelegate callback)
        {
            var el = UIEventListener.Get(childObj);
            // The click sound is added before the callback, so it runs first; each call adds both
            // again, so registering twice on one object runs them twice.
            el.onClick += CheckAndPlaySFX;
            el.onClick += callback;
        }

        protected void RespondButtonClick(string childPath, UIEventListener.VoidDelegate callback)
        {
            // An empty path means this object itself.
            var childObj = string.IsNullOrEmpty(childPath) ? gameObject : MGUtility.GetObj(gameObject, childPath);
            RespondButtonClick(childObj, callback);
        }

        protected void RespondButtonClick(UIEventListener.VoidDelegate callback)
        {
            RespondButtonClick(string.Empty, callback);
        }

        protected void RespondInputChange(string childPath, EventDelegate.Callback callback)
        {
            var input = MGUtility.GetCompt<UIInput>(gameObject, childPath);
            EventDelegate.Add(input.onChange, callback);
        }

        protected void RespondInputSubmit(string childPath, EventDelegate.Callback callback)
        {
            var input = MGUtility.GetCompt<UIInput>(gameObject, childPath);
            EventDelegate.Add(input.onSubmit, callback);
        }

        /// <summary>
        /// Subclasses override these hooks, while the base Awake, Start and OnDestroy keep their
        /// own steps around them.
        /// </summary>
        protected virtual void OnSafeAwake()
        {
        }

        protected virtual void OnSafeStart()
        {
        }

        protected virtual void OnSafeDestroy()
        {
        }

        void Awake()
        {
            OnSafeAwake();
        }

        void Start()
        {
            OnSafeStart();
            // Refresh runs after OnSafeStart, so bindings made in OnSafeAwake or OnSafeStart
            // already exist when it runs.
            if (_dataBinder != null)
            {
                _dataBinder.Refresh();
            }

            // Plays the transition sound each time a view starts.
            Singleton<SoundManager>.Instance.FromPatchToTransition(gameObject);
        }

        void OnDestroy()
        {
            if (_dataBinder != null)
            {
                // Bindings are released and disposables disposed, in the order they were added,
                // before OnSafeDestroy runs.
                _dataBinder.UnbindAll();
            }

            if (_disposable != null)
            {
                for (var i = 0; i < _disposable.Count; i++)
                {
                    _disposable[i].Dispose();
                }
            }
            OnSafeDestroy();
        }
        private System.Collections.Generic.List<IDisposable> _disposable;
        /// <summary>
        /// Created on first use; OnDestroy disposes its items.
        /// </summary>
        protected System.Collections.Generic.List<System.IDisposable> Disposable { get { return _disposable = _disposable ?? new System.Collections.Generic.List<IDisposable>(); } }

        /// <summary>
        /// Returns a responder that rebuilds a grid's rows from a list value, creating one popup
        /// from itemPath per element.
        /// </summary>
        protected ViewHandlerDelegate<UIGrid> HelpToCreateScrollList(String itemPath)
        {
            return args =>
            {
                // A value that is not a list is ignored, and existing rows stay as they are.
                var list = args.updateData.Value as System.Collections.IList;
                if(list != null)
                {
                    foreach (var it in args.target.GetChildList())
                    {
                        // DestroyImmediate removes the old rows at once, so they are gone before
                        // Reposition lays out the grid; Destroy would keep them until the end of
                        // the frame.
                        DestroyImmediate(it.gameObject);
                    }
                    for (var i = 0; i < list.Count; ++i)
                    {
                        // Each element is passed as an IDataModule; an element that is not one is
                        // passed as null.
                        GameObject itemCompt = Singleton<UIManager>.Instance.Popup(itemPath, list[i] as IDataModule);
                        args.target.AddChild(itemCompt.transform);
                        // Rows are named by index, so three elements give "0", "1" and "2".
                        itemCompt.name = i.ToString();
                        itemCompt.transform.localPosition = Vector3.zero;
                        itemCompt.transform.localScale = Vector3.one;
                    }
                    args.target.Reposition();
                }
                
            };
        }

        /// <summary>
        /// Its signature matches UIEventListener.VoidDelegate, so it can be passed straight to
        /// RespondButtonClick.
        /// </summary>
        protected void OnCloseClick(GameObject go)
        {
            Singleton<UIManager>.Instance.Popdown(this.gameObject);
        }
    }
}
