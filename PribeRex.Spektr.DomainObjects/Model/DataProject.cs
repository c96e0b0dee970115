/*
 * Is the root saved to and loaded from a project file. It owns the list of holders, the schema,
 * the open documents and the analysis result. Holders with a Parent count as experiments. Removing
 * a holder removes its whole subtree and then prunes result frequencies whose data is gone. A
 * version string is written at construction and checked after deserialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Utils;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class DataProject
    {
        readonly List<DataHolder> _holders;
        /// <summary>
        /// Not serialized, so a loaded project has no Path until one is assigned.
        /// </summary>
        [NonSerialized]
        public string Path;
        /// <summary>
        /// Stamped into every new project and compared by ValidateOnLoad after loading.
        /// </summary>
        private const string CurrentVersion = "0.0.0.18";
        /// <summary>
        /// Counts only holders with a Parent added through AddDataHolder. It is never lowered, so
        /// GetNextFreeIndex keeps rising after removals.
        /// </summary>
        private int _counter;
        public string Version = "";


        public DataProject()
        {
            Version = CurrentVersion;
            _holders = new List<DataHolder>();
            Schema = new DataSchema();
            OpenDocuments = new List<DataHolder>();
            Result = new AnalysResult();
        }

        public DataProject(string path)
            : this()
        {
            Path = path;
        }

    

        public IEnumerable<DataHolder> Holders
        {
            get { return _holders; }
        }

        public IEnumerable<DataHolder> Experiments
        {
            get
            {
                return _holders.Where(x => x.Parent != null);
            }
        }

        public List<DataHolder> OpenDocuments { get; private set; }

        public AnalysResult Result { get; private set; }



        public bool WasChanged
        {
            get
            {
                return false;
            }
        }

        public DataSchema Schema { get; private set; }

        public void AddNewDataHolder(double[] times)
        {
            DataHolder dataHolder = new DataHolder(times, this);
            _holders.Add(dataHolder);
        }

        /// <summary>
        /// A holder already in the list is ignored. Otherwise it is attached to this project before
        /// it is counted.
        /// </summary>
        public void AddDataHolder(DataHolder holder)
        {
            if (!_holders.Contains(holder))
            {
                holder.Project = this;
                _holders.Add(holder);

                if (holder.Parent != null)
                    _counter++;
            }
        }

        /// <summary>
        /// GetChildren builds the full list (the holder itself, then its descendants depth-first)
        /// before anything is removed, so the Children queries are not run while the list changes.
        /// </summary>
        public void RemoveDataHolder(DataHolder holder)
        {
            IEnumerable<DataHolder> children = GetChildren(holder);
            foreach (DataHolder child in children)
            {
                _holders.Remove(child);
            }

            CleanResults();
        }

        private static IEnumerable<DataHolder> GetChildren(DataHolder holder)
        {
            List<DataHolder> list = new List<DataHolder>();
            list.Add(holder);
            foreach (DataHolder child in holder.Children)
            {
                list.AddRange(GetChildren(child));
            }
            return list;

        }

        public int GetNextFreeIndex()
        {
            return _counter + 1;
        }

        /// <summary>
        /// Runs after deserialization. A missing or different version throws VerificationException,
        /// which DataProjectKeeper.Load reports as VersionMismatch.
        /// </summary>
        [OnDeserialized]
        public void ValidateOnLoad(StreamingContext ctx)
        {
            if (string.IsNullOrEmpty(Version) ||
                !Version.Equals(CurrentVersion))
            {
                throw new System.Security.VerificationException();
            }
        }

        public string GetName()
        {
            return System.IO.Path.GetFileName(Path);
        }

        public void CleanResults()
        {
            List<MyData> dataList = new List<MyData>();
            foreach (DataHolder holder in Holders.Where(x => x.Parent != null))
            {
                dataList.AddRange(holder.DataList);
            }

            // Matches are copied into their own list before they are removed from the same
            // collection.
            var outOfScope = Result.Frequancies.Where(x => !(dataList.Contains(x.Family.Data))).ToList();

            CleanResults(outOfScope);
        }

        /// <summary>
        /// Removes only the frequencies whose family data belongs to the given holder, whether or
        /// not that holder has a Parent.
        /// </summary>
        public void CleanResults(DataHolder holder)
        {
            IEnumerable<MyData> dataList = holder.DataList;

            var outOfScope = Result.Frequancies.Where(x => dataList.Contains(x.Family.Data)).ToList();

            CleanResults(outOfScope);
        }

        private void CleanResults(IEnumerable<ResultFrequancy> outOfScope)
        {
            foreach (var frequancy in outOfScope)
            {
                Result.Frequancies.Remove(frequancy);
            }

        }
    }
}
