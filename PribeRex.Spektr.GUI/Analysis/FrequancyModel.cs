/*
 * Builds a working set of frequencies and spectrum families from a project's stored results,
 * keeping only entries whose family data is in the holder's data list, and computes spectra on
 * demand. The constructor copies each kept frequency as an accepted SelfFrequancy and records its
 * family. GetSpektrsFamily reuses a family with equal data and settings or creates and registers a
 * new one. GetSpektrResults computes the full-range spectra once and caches them.
 * CalculateSelectedSpektr recomputes a given band on every call and caches nothing.
 */
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Results;

namespace PribeRex.Spektr.GUI.Analysis
{
    public class FrequancyModel
    {
        public DataHolder Holder { get; private set; }
        public IList<SelfFrequancy> Frequancies { get; private set; }
        public List<SpektrResult> SpektrResults { get; set; }
        public List<SpektrFamily> SpektrFamily { get; private set; }

        public FrequancyModel(DataHolder holder)
        {
            this.Holder = holder;            
            // Families are added once per kept frequency with no duplicate check, so a family
            // shared by several frequencies appears several times.
            SpektrFamily = new List<SpektrFamily>();
            Frequancies = new List<SelfFrequancy>();
            var rezFreqs =
                holder.Project.Result.Frequancies.Where(x => holder.DataList.Contains(x.Family.Data)).ToList();
            foreach (var f in rezFreqs)
            {
                var newFreq = new SelfFrequancy(f.Value, f.Family.Data, f.Family);
                newFreq.Accepted = true;
                this.Frequancies.Add(newFreq);
                SpektrFamily.Add(f.Family);
            }
        }

        public SpektrFamily GetSpektrsFamily(MyData data, SpektrFamilySettings settings)
        {
            // Static Equals accepts null settings on either side; the first match in list order is
            // returned.
            var res = SpektrFamily.FirstOrDefault(x => x.Data == data && Equals(x.Settings, settings));
            if (res == null)
            {
                res = new SpektrFamily(data, settings);
                SpektrFamily.Add(res);
            }
            return res;
        }

        public List<SpektrResult> GetSpektrResults()
        {
            // SpektrResults is publicly settable, so assigning null forces a recalculation on the
            // next call.
            if (SpektrResults == null)
            {
                SpektrResults = CalculateAllSpektr();
            }
            return SpektrResults;
        }

        private List<SpektrResult> CalculateAllSpektr()
        {
            // Both calculations span every sample, from index 0 to the last index of Holder.Time.
            var to = Holder.Time.Length-1;
            // Upper band limit is half of Holder.Frequancy, e.g. 1000 gives 500.
            var max = Holder.Frequancy / 2;
            return DomainObjects.DataOperations.Spektr.CalculateSpektrs(Holder, 0, to, 0, max,0.05);
        }

        public List<SpektrResult> CalculateSelectedSpektr(double minHz, double maxHz)
        {
            var to = Holder.Time.Length - 1;
            return DomainObjects.DataOperations.Spektr.CalculateSpektrs(Holder, 0, to, minHz, maxHz, 0);
        }        
    }
}
