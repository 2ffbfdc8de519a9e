/*
 * Deletes DataTable rows in place, judged by the value in each row's first column, then commits
 * the deletions so only the remaining rows are left.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DORSATO.Lorp.CalculationLogic;
using DORSATO.Lorp.Common.Info;


namespace DORSATO.Lorp.UI
{
    public static class ListboxHelper
    {
        public static void RemoveEmptyRows(ref DataTable dt)
        {
            // Walks from the last row down so that a removed row never shifts the index of a row
            // still to be checked.
            for (Int32 i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (dt.Rows[i].ItemArray[0].Equals(String.Empty))
                    dt.Rows[i].Delete();
            }
            dt.AcceptChanges();
        }

        public static void RemoveNegativeRows(ref DataTable dt)
        {
            for (Int32 i = dt.Rows.Count - 1; i >= 0; i--)
            {
                // The first column must hold boxed Int32 values; any other type makes this cast
                // throw.
                if ((Int32)dt.Rows[i].ItemArray[0] < 0)
                    dt.Rows[i].Delete();
            }
            dt.AcceptChanges();
        }
    }
}
