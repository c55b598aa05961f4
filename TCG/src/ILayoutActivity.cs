/*
 * Binds a panel at the "Scroll View" path and the table nested inside it.
 */
using UnityEngine;


 public interface ILayoutActivity
    {
       [BindTargetAttribute("Scroll View")]
       UIPanel m_pnl{get;}
       [BindTargetAttribute("Scroll View/Table")]
       UITable m_ActivityTable{get;}
    }
