using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 协程管理器,用于创建协程
/// </summary>
public class CoroutineMgr : MonoBehaviour
{ 
    bool _attachable = true;

    /// <summary>
    /// Adds and returns a new manager on Target; this instance's list is unchanged.
    /// </summary>
    public CoroutineMgr Attach(GameObject Target)
    {
        return Target.AddComponent<CoroutineMgr>();
    }

    List<MyCoroutine> managedCoroutine = new List<CoroutineMgr.MyCoroutine>();

    /// <summary>
    /// 是否暂停
    /// </summary>
    public bool Pause { get; set; }

    /// <summary>
    /// 是否支持添加协程
    /// </summary>
    public bool Attachable
    {
        get { return _attachable; }
        set { _attachable = value; }
    }
    /// <summary>
    /// 添加协程
    /// </summary>
    /// <param name="corDel"></param>
    public void AddCoroutine(CoroutineDelegate corDel)
    {
        if (!Attachable)
            return;
        // Coroutines created from a delegate here always start immediately.
        MyCoroutine cor = new MyCoroutine(CoroutineType.None, corDel, true);
        AddCoroutine(cor);
    }
    /// <summary>
    /// 添加协程
    /// </summary>
    /// <param name="coroutine"></param>
    /// <param name="type"></param>
    public void AddCoroutine(IEnumerator coroutine, CoroutineType type = CoroutineType.None)
    {
        if (!Attachable)
            return;

        MyCoroutine cor = new MyCoroutine(type, coroutine);
        AddCoroutine(cor);
    }

    /// <summary>
    /// 添加协程
    /// </summary>
    /// <param name="cor"></param>
    public void AddCoroutine(MyCoroutine cor)
    {
        if (!Attachable)
            return;
        // The first step runs synchronously on add, so code before the first yield executes before
        // any Update.
        if (cor.m_bstartImme == true)
            cor.MoveNext();
        managedCoroutine.Add(cor);
    }

    /// <summary>
    /// 移除协程
    /// </summary>
    /// <param name="coroutine"></param>
    public void RemoveCoroutine(IEnumerator coroutine)
    {
        // MyCoroutine is a struct, so Find returns a default value with a null coroutine when
        // nothing matches. Entries built from a delegate are never matched here.
        var cor = managedCoroutine.Find(x => x.coroutine == coroutine);
        if (cor.coroutine != null)
        {
            managedCoroutine.Remove(cor);
        }
    }

    /// <summary>
    /// 清空协程
    /// </summary>
    public void ClearAll()
    {
        // While Attachable is false, the list is kept.
        if(Attachable)
            managedCoroutine.Clear();
    }


    void Start()
    {

    }


    /// <summary>
    /// 协程委托
    /// </summary>
    /// <returns></returns>
    public delegate IEnumerator CoroutineDelegate();

    /// <summary>
    /// 协程类型
    /// </summary>
    public enum CoroutineType
    {
        None,      //无，实体结构自动析构
        CallBack   //由回调析构
    }

    /// <summary>
    /// 协程结构
    /// </summary>
    public struct MyCoroutine
    {
        /// <summary>
        /// 协程类型
        /// </summary>
        public CoroutineType type;
        /// <summary>
        ///  协程体
        /// </summary>
        public IEnumerator coroutine;

        /// <summary>
        /// 使用代理创建
        /// </summary>
        public CoroutineDelegate coroutineDelegate;

        /// <summary>
        /// 是否添加时就开启
        /// </summary>
        public bool m_bstartImme;

        /// <summary>
        /// 以协程体的方式创建协程
        /// </summary>
        /// <param name="type"></param>
        /// <param name="coroutine"></param>
        public MyCoroutine(CoroutineType type, IEnumerator coroutine)
        {
            this.type = type;
            this.coroutine = coroutine;
            coroutineDelegate = null;
            
            m_bstartImme = true;
        }

        /// <summary>
        /// 以代理的方式创建协程
        /// </summary>
        /// <param name="type"></param>
        /// <param name="coroutine"></param>
        public MyCoroutine(CoroutineType type, CoroutineDelegate coroutine, bool startImme = true)
        {
            this.type = type;
            this.coroutine = null;
            coroutineDelegate = coroutine;
            m_bstartImme = startImme;
        }


        public bool MoveNext()
        {
            // The delegate is invoked once, and the enumerator it returns is kept and advanced.
            if (coroutine == null && coroutineDelegate != null)
                coroutine = coroutineDelegate();
            if (coroutine != null)
                return coroutine.MoveNext();
            return false;
        }
    }

    void Update()
    {
        // While paused no entry advances, and entries are neither removed nor restarted.
        if (!Pause)
        {
            if (managedCoroutine.Count > 0)
            {
                // Iterating backwards means RemoveAt(i) shifts no entry that is still to be
                // visited.
                for (int i = managedCoroutine.Count - 1; i >= 0; i--)
                {
                    var cor = managedCoroutine[i];
                    //只会执行无和回调
                    if (cor.type == CoroutineType.None
                       || cor.type == CoroutineType.CallBack)
                    {
                        // cor is a copy, but the IEnumerator it holds is shared, so advancing it
                        // here advances the stored coroutine.
                        bool hasNext = cor.MoveNext();
                        if (!hasNext)//执行完了 
                            managedCoroutine.RemoveAt(i);
                        else if (cor.coroutineDelegate != null)
                            managedCoroutine[i] = cor;
                    }
                }
            }
        }

    }
}
