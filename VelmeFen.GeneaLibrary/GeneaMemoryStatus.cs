/*
 * Reports how many data pages a device holds, zero by default and set only inside the library.
 */
namespace VelmeFen.GeneaLibrary
{
    public class GeneaMemoryStatus
    {
        #region Properties

        public int NumOfDataPages { get; internal set; }

        #endregion

        #region Construction

        internal GeneaMemoryStatus()
        {
            NumOfDataPages = 0;
        }

        #endregion
    }
}
