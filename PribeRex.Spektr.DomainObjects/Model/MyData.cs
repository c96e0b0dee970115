/*
 * Holds one column of raw samples together with display settings, a fission position and spectrum
 * bounds. Values returns the raw array, while the indexer applies Multiplier and Offset. The
 * constructor reads the holder's Frequancy, so a holder's time axis must be set before data is
 * created for it.
 */
using System;
using PribeRex.Spektr.DomainObjects.DataOperations;

namespace PribeRex.Spektr.DomainObjects.Model
{
    [Serializable]
    public class MyData
    {
        private double[] _originalData;

        public MyDataSettings Settings { get; set; }

        /// <summary>
        /// Parent for data
        /// </summary>
        public DataHolder Holder { get; private set; }

        public bool IsComputed { get; private set; }

        public enum Vector { Z, X, Y, O }



        public int Count
        {
            get
            {
                return _originalData.Length;
            }
        }

        public double[] Values
        {
            get
            {
                return _originalData;
            }
        }

        /// <summary>
        /// Scaled value: raw 3 with Multiplier 2 and Offset 1 gives 7. The default settings
        /// (Multiplier 1, Offset 0) return the raw value.
        /// </summary>
        public double this[int i]
        {
            get
            {
                return _originalData[i] * Settings.Multiplier + Settings.Offset;
            }
        }

        public MyData(double[] values, DataHolder holder)
        {
            Holder = holder;
            _originalData = values;
            Settings = new MyDataSettings { Multiplier = 1, Style = new MyDataStyle(), Vector = Vector.Z };
            Fission = new DataFission(this);
            MinHz = 0;
            // Defaults to half the holder's sampling frequency, for example 500 Hz for a 1000 Hz
            // holder.
            MaxHz = holder.Frequancy / 2;
            SpektrSteps = 1000;
        }

        public MyData(double[] values, DataHolder holder, bool isComputed)
            : this(values, holder)
        {
            IsComputed = isComputed;
        }

        public string Name { get; set; }
        public double MinHz { get; set; }
        public double MaxHz { get; set; }

        public double SpektrSteps { get; set; }

        public void SetRatio(double multiplier, double offset)
        {
            Settings.Multiplier = multiplier;
            Settings.Offset = offset;
        }

        public DataFission Fission { get; set; }

        public override string ToString()
        {
            return Name + " - " + Settings.Vector;
        }

        public MyData Decimate(int dec, DataHolder holder)
        {
            double[] values = DataOperations.General.Decimate(_originalData, dec);

            return new MyData(values, holder, IsComputed) { Settings = Settings.Clone(), Name = Name };
        }

        /// <summary>
        /// The bounds are inclusive and are not checked here; DataHolder.Crope checks them against
        /// the time axis before calling this. The old array is replaced, not overwritten.
        /// </summary>
        public void Crope(int left, int right)
        {
            int count = right - left + 1;
            double[] datas = new double[count];
            Array.Copy(Values, left, datas, 0, count);

            _originalData = datas;
        }
    }
}
