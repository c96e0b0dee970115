/*
 * Extension methods on DataHolder that find the sample time nearest a given value, cut an index
 * range into a new holder, and flatten a holder into a DataTable. GetNearestTime goes through
 * GetNearestTimeIndex and GetNearestTimeIndexSub2 to General.GetNearestIndex over the Time array.
 * GetSubHolder and ToDataTable read each data series at the same positions as Time, so every
 * series needs at least as many values as there are time samples.
 */
using System;
using System.Data;
using System.Linq;
using PribeRex.Spektr.DomainObjects.DataOperations;
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.DomainObjects.Utils.Extensions
{
    public static class DataHolderExtension
    {
        public static double GetNearestTime(this DataHolder holder, double x)
        {
            // A null holder gives 0 instead of throwing, and the index lookup is skipped.
            return holder != null ? holder.Time[holder.GetNearestTimeIndex(x)] : 0;
        }

        public static int GetNearestTimeIndex(this DataHolder holder, double x)
        {
            return holder != null ? GetNearestTimeIndexSub2(holder, x) : 0;
        }

        public static DataHolder GetSubHolder(this DataHolder holder, int left, int right)
        {
            // Both bounds are inclusive indices into Time. For example, left 2 and right 5 keep
            // four samples, and left equal to right keeps one.
            if (left < 0 || right < left || right >= holder.Time.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            int count = right - left + 1;
            double[] times = new double[count];
            Array.Copy(holder.Time, left, times, 0, count);

            DataHolder subHolder = new DataHolder(times, holder.Project);
            // The parent is the root holder, so a cut taken from a cut attaches to the same root
            // and the nesting stays one level deep.
            subHolder.Parent = holder.Parent ?? holder;
            subHolder.Name = "Exp" + holder.Project.GetNextFreeIndex();

            foreach (MyData data in holder.DataList)
            {
                double[] datas = new double[count];
                Array.Copy(data.Values, left, datas, 0, count); 
                subHolder.Add(datas).Name = data.Name;
                // Settings are set through DataList.Last(), which is taken to be the series Add
                // just created. That series gets Clone() of the source settings instead of the
                // source object.
                subHolder.DataList.Last().Settings = data.Settings.Clone();
            }

            return subHolder;        
        }

        #region Subs

        public static int GetNearestTimeIndexSub2(DataHolder holder, double x)
        {
            return General.GetNearestIndex(holder.Time, x);
        }

        #endregion

        /// <summary>
        /// Конвертирует данные из Holder в таблицу. Время будет в первом столбце всегда.
        /// Во 2-м и последующих - данные.
        /// </summary>
        /// <param name="holder"></param>
        /// <returns></returns>
        public static DataTable ToDataTable(this DataHolder holder)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Time", typeof(double));
            foreach (MyData data in holder.DataList)
            {
                table.Columns.Add(data.Name, typeof(double));
            }
            for(int i = 0; i < holder.Time.Length; i++)
            {
                DataRow row = table.NewRow();
                int dataCounter = 0;
                // Column 0 holds Time, and the data follow in DataList order, matching the columns
                // added above.
                row[dataCounter++] = holder.Time[i]; //в Нулевой ячейке - время.
                foreach (MyData data in holder.DataList)
                {   
                    row[dataCounter++] = data[i];
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
