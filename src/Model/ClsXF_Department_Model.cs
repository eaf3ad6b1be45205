/*
 * Holds a number and a name as two strings, both null until assigned.
 */
using System;

namespace Model
{
    /// <summary>
    /// 部门设置
    /// </summary>
    public class ClsXF_Department_Model
    {
        public string HNumber;
        public string HName;

        public ClsXF_Department_Model()
        { }
    }
}
