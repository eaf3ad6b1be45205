/*
 * Adds no fields or behaviour to the inherited base fields.
 */
using DBUtility;

namespace Model
{
    /// <summary>
    /// BOM组
    /// </summary>
    public class ClsGy_ICBomGroup_Model : ClsGy_Base_Model
    {
        public ClsGy_ICBomGroup_Model()
        { }
    }
}
