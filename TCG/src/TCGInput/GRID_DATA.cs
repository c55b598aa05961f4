using UnityEngine;

namespace TCGInput
{
    /// <summary>
    /// One cell of the input grid: its index, its four corners in world space, the middle points
    /// of its top and bottom edges, its centre, and the unit directions from the centre to each
    /// corner (vecLT, vecRT, vecLB, vecRB), which InputManager uses to widen or narrow the cell and
    /// to tell which edge the pointer is nearest.
    /// </summary>
    public struct GRID_DATA
    {
        public GRID_INDEX m_nGridIndex;
        public Vector3 m_vecLeftTop;
        public Vector3 m_vecRightTop;
        public Vector3 m_vecLeftBottom;
        public Vector3 m_vecRightBottom;
        public Vector3 m_vecMiddleTop;
        public Vector3 m_vecMiddleBottom;
        public Vector3 m_vecCenter;
        public Vector3 vecLT;
        public Vector3 vecRT;
        public Vector3 vecLB;
        public Vector3 vecRB;

        public GRID_DATA(GRID_INDEX gridIndex, Vector3 leftTop, Vector3 rightTop, Vector3 leftBottom, Vector3 rightBottom, Vector3 middleTop, Vector3 middleBottom)
        {
            m_nGridIndex = gridIndex;
            m_vecLeftTop = leftTop;
            m_vecRightTop = rightTop;
            m_vecLeftBottom = leftBottom;
            m_vecRightBottom = rightBottom;
            m_vecMiddleTop = middleTop;
            m_vecMiddleBottom = middleBottom;
            m_vecCenter = (leftTop + rightTop + leftBottom + rightBottom) / 4f;
            vecLT = (leftTop - m_vecCenter).normalized;
            vecRT = (rightTop - m_vecCenter).normalized;
            vecLB = (leftBottom - m_vecCenter).normalized;
            vecRB = (rightBottom - m_vecCenter).normalized;
        }
    }
}
