/*
 * Groups data columns that share one time axis and a sampling frequency taken from that axis. Each
 * MyData is created with a reference to its holder and reads the holder's Frequancy when it is
 * built. Any change of time axis (construction, Crope, CopyData) goes through SetNewTime, which
 * also clears SpektrResults. Holders are linked into a tree through Parent and Children inside a
 * DataProject, and cropping or copying asks the project to drop result frequencies that no longer
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model.Results;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class DataHolder
    {
        #region Private Zone
        /// <summary>
        /// Shared by both naming paths and pre-incremented, so the first generated name is "Column
        /// 1", the next "Column 2", whichever Add overload is used.
        /// </summary>
        private int nameCounter;
        readonly List<MyData> _dataList;
        
        #endregion

        public IEnumerable<MyData> DataList
        {
            get { return _dataList; }
        }

        public double[] Time { get; private set; }
        public int Count { get { return _dataList.Count; } }
        public MyDataChartSettings ChartSettings { get; set; }
        public double Frequancy { get; private set; }

        public string Name { get; set; }

        public DataHolder(double[] times)
        {
            _dataList = new List<MyData>();
            ChartSettings = new MyDataChartSettings();
            DataVectors = new List<MyData.Vector>() { MyData.Vector.Z };
            ResultVectors = new List<MyData.Vector>() { MyData.Vector.Z };
            // SpektrResults must be created before SetNewTime runs on the next line, because
            // SetNewTime clears it.
            SpektrResults = new List<SpektrResult>();
            SetNewTime(times);
        }

        public DataHolder(double[] times, DataProject project)
            : this(times)
        {
            Project = project;
        }

        

        public DataProject Project { get; internal set; }

        /// <summary>
        /// Frequancy comes from the first two samples only. For example, times 0 and 0.002 give 1 /
        /// 0.002 = 500; with fewer than two samples it stays 1.
        /// </summary>
        private void SetNewTime(double[] times)
        {
            Time = times;
            Frequancy = 1;
            if (Time.Length > 1)
            {
                Frequancy = 1 / (Time[1] - Time[0]);
            }
            SpektrResults.Clear();
        }

        public MyData Add(double[] data)
        {
            MyData myData = new MyData(data, this) { Name = "Column " + ++nameCounter };
            _dataList.Add(myData);
            return myData;
        }

        /// <summary>
        /// The name lists the source names, for example "Sum: A + B". GetFreeName makes it unique,
        /// and the new item is marked as computed.
        /// </summary>
        public MyData AddSum(double[] data, IEnumerable<MyData> dataList)
        {
            string myDataName = "Sum: " + string.Join(" + ", dataList.Select(x => x.Name).ToArray());

            MyData myData = new MyData(data, this, true) { Name = GetFreeName(myDataName) };
            _dataList.Add(myData);
            return myData;
        }

        public void Add(MyData data)
        {
            // Only data created for this holder is accepted. Holder is set only in MyData's
            // constructor. Data with no name gets the next "Column N".
            if (data.Holder != this) throw new ArgumentException();
            if (string.IsNullOrEmpty(data.Name))
            {
                data.Name = "Column " + ++nameCounter;
            }
            
            _dataList.Add(data);
        }

        public int GetIndex(MyData data)
        {
            return _dataList.IndexOf(data);
        }

        public void Remove(MyData data)
        {
            _dataList.Remove(data);
        }


        /// <summary>
        /// Positions are numbered 0, 1, 2… in list order only while every item is still at 0. If
        /// any item already has a nonzero position, nothing is changed.
        /// </summary>
        public void CheckFisson()
        {
            if (DataList.Any(x => x.Fission.Position != 0)) return;

            int counter = 0;
            foreach (var data in DataList)
            {
                data.Fission.Position = counter++;
            }
        }

        /// <summary>
        /// The new holder belongs to the same project and holds a decimated copy of each item with
        /// cloned settings and the same names. It is not added to the project's holder list, and
        /// its Name and Parent are not set.
        /// </summary>
        public DataHolder Decimate(int dec)
        {
            double[] time = DataOperations.General.Decimate(Time, dec);

            DataHolder holder = new DataHolder(time, Project);
            foreach (var data in DataList)
            {
                holder.Add(data.Decimate(dec, holder));
            }
            return holder;
        }

        public MyData.Vector Vector { get; set; }

        public IList<MyData.Vector> DataVectors { get; private set; }

        public IList<MyData.Vector> ResultVectors { get; private set; }

        public DataHolder Parent { get; set; }

        /// <summary>
        /// Found by scanning the project's holders for a Parent equal to this one, so Project must
        /// be set.
        /// </summary>
        public IEnumerable<DataHolder> Children
        {
            get { return Project.Holders.Where(x => x.Parent == this); }
        }

        #region Private Zone

        /// <summary>
        /// Tries the name first, then suffixes starting at 2. For example, if "Sum: A + B" is
        /// taken, it tries "Sum: A + B_2", then "_3", and so on until a name is free.
        /// </summary>
        private string GetFreeName(string name)
        {
            string freeName;
            if (!DataList.Any(data => data.Name.Equals(name)))
            {
                return name;
            }
            else
            {
                freeName = null;
                int cnt = 1;
                while (freeName == null)
                {
                    cnt++;
                    string tmpName = string.Format("{0}_{1}", name, cnt);
                    if (!DataList.Any(data => data.Name.Equals(tmpName)))
                        freeName = tmpName;
                }
                return freeName;
            }
        }

     

        #endregion

        public List<SpektrResult> SpektrResults { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public string Note { get; set; }

        /// <summary>
        /// Both bounds are inclusive. With 10 samples, left 2 and right 5 give count 4 and keep
        /// indexes 2 to 5 of the time axis and of every data item.
        /// </summary>
        public void Crope(int left, int right)
        {
            if (left < 0 || right < left || right >= Time.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            int count = right - left + 1;
            double[] times = new double[count];
            Array.Copy(Time, left, times, 0, count);

            // The new times set Frequancy from the cropped axis and clear SpektrResults before the
            // data arrays are cut.
            SetNewTime(times);
            foreach (MyData data in DataList)
            {
                data.Crope(left, right);
            }

            // Removes the project's result frequencies that belong to this holder's data.
            Project.CleanResults(this);
        }

        /// <summary>
        /// Replaces the time axis and all items. The new items reuse the source's Time and Values
        /// arrays but get cloned settings, so changing a style here does not affect the source.
        /// </summary>
        public void CopyData(DataHolder source)
        {
            SetNewTime(source.Time);
            _dataList.Clear();
            foreach (MyData data in source.DataList)
            {
                Add(new MyData(data.Values, this, data.IsComputed) { Settings = data.Settings.Clone(), Name = data.Name});
            }

            // The parameterless overload removes every result frequency whose data is no longer in
            // any holder that has a Parent.
            Project.CleanResults();
        }
    }
}
