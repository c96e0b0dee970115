/*
 * Checks the spectral computations in Spektr, SpektrFamily, DecrementFamily and
 * TimeDependValuesFactory on damped sine channels from Signals.Holder, each sin(2πft) times
 * exp(-0.2t). The tests cover peaks, amplitude, phase differences and their common tops, windowed
 * spectrum families, decay against the decrement etalon and phase over time. They also cover the
 * ranges and mismatches that return null, return an empty list or throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.DataOperations;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using Xunit;
using SpektrOperations = PribeRex.Spektr.DomainObjects.DataOperations.Spektr;

namespace PribeRex.Spektr.Tests
{
    public class SpektrTests
    {
        private static double[] TopFrequancies(SpektrResult spektr)
        {
            // Converts top indices to Hz as MinHz plus index times Step, rounded to 0.1. At MinHz
            // 0 and step 0.1, index 50 is 5.0 Hz.
            return spektr.GetSpektrTops().Select(i => Math.Round(spektr.Settings.MinHz + i * spektr.Settings.Step, 1)).ToArray();
        }

        [Fact]
        public void SpectraPeakAtEachChannelsFrequency()
        {
            // 400 samples at 100 Hz, with channels at 5 and 12 Hz.
            var holder = Signals.Holder(new DataProject(), 100, 400, 5, 12);
            var ranged = SpektrOperations.CalculateSpektrs(holder, 0, 399, 0, 50, 0.1);
            Assert.Contains(5.0, TopFrequancies(ranged[0]));
            Assert.DoesNotContain(12.0, TopFrequancies(ranged[0]));
            Assert.Contains(12.0, TopFrequancies(ranged[1]));

            // Indices in reverse order are accepted. Without a frequency range, this overload
            // picked a step of 0.05 here.
            var byChannel = SpektrOperations.CalculateSpektrs(holder, 399, 0, 0);
            Assert.Equal(0.05, byChannel[0].Settings.Step, 6);
            Assert.Contains(12.0, TopFrequancies(byChannel[1]));

            // Equal first and last indices give an empty list.
            Assert.Empty(SpektrOperations.CalculateSpektrs(holder, 5, 5, 0, 50));
            // Equal frequency bounds of 10 and 10 give null.
            Assert.Null(SpektrOperations.CalculateSpektrs(holder, 0, 399, 10, 10));
            // Index 400 is past the last sample, 399, in either position.
            Assert.Null(SpektrOperations.CalculateSpektrs(holder, 0, 400, 0));
            Assert.Null(SpektrOperations.CalculateSpektrs(holder, 400, 0, 0, 50));
        }

        [Fact]
        public void AmplitudeAtAFrequencyIsLargestAtTheSignalFrequency()
        {
            var data = Signals.Holder(new DataProject(), 100, 400, 5).DataList.Single();
            // The 5 Hz channel's amplitude at 5 Hz is more than five times its amplitude at 8 Hz.
            Assert.True(SpektrOperations.GetSpektrAmplitude(data, 5).Amplitude > 5 * SpektrOperations.GetSpektrAmplitude(data, 8).Amplitude);
        }

        [Fact]
        public void PhaseDifferencesOfEqualSpectraAreFlatAndTheirTopsAreCommonToAll()
        {
            var holder = Signals.Holder(new DataProject(), 100, 200, 5, 5);
            var spektrs = SpektrOperations.CalculateSpektrs(holder, 0, 199, 0, 10, 0.5);
            // For identical channels with the extra argument 1, every value comes out as 1 and all
            // 21 frequencies are tops.
            var difference = spektrs[0].GetPhaseDifference(spektrs[1], 1);
            Assert.All(difference.Phase, p => Assert.Equal(1, p, 6));
            Assert.Equal(Enumerable.Range(0, 21), difference.Tops);

            var other = new PhaseDifferenceOld(Enumerable.Range(0, 21).Select(i => i == 3 ? 0.0 : 1.0).ToArray(), difference.Settings, spektrs[0].Data, 0);
            // The only index that is a top in both differences, where other is 0, is 3.
            Assert.Equal(new[] { 3 }, PhaseDifferenceOld.GetTops(new List<PhaseDifferenceOld> { difference, other }));
            var shorter = SpektrOperations.CalculateSpektrs(holder, 0, 99, 0, 10, 0.5);
            // Spectra over 100 samples instead of 200 cannot be compared.
            Assert.Throws<ArgumentException>(() => spektrs[0].GetPhaseDifference(shorter[0]));
        }

        [Fact]
        public void SpectrumFamilyStartsWithTheWholeRecordThenOneSpectrumPerShiftedWindow()
        {
            var data = Signals.Holder(new DataProject(), 100, 200, 5).DataList.Single();
            var family = new SpektrFamily(data, new SpektrFamilySettings(0, 20, 50, 3)).GetSpektrzFamily();
            // The whole record comes first, then windows 0..100, 50..150 and 100..199, the last
            // one cut at the end of the data.
            Assert.Equal(new[] { 0, 0, 50, 100 }, family.Select(x => x.Settings.FirstIndex));
            Assert.Equal(new[] { 199, 100, 150, 199 }, family.Select(x => x.Settings.LastIndex));
            // A count of 1 gives the whole record plus one window.
            Assert.Equal(2, new SpektrFamily(data, new SpektrFamilySettings(0, 20, 50, 1)).GetSpektrzFamily().Count);
            // With 0 as the third argument, every window runs to the last sample.
            Assert.All(new SpektrFamily(data, new SpektrFamilySettings(0, 20, 0, 1)).GetSpektrzFamily(), x => Assert.Equal(199, x.Settings.LastIndex));
            // A third argument of 120 for 200 samples is rejected when the settings are built.
            Assert.Throws<ArgumentException>(() => new SpektrFamilySettings(0, 20, 120, 1));
        }

        [Fact]
        public void DecayOfADampedChannelFollowsTheDecrementEtalon()
        {
            var holder = Signals.Holder(new DataProject(), 100, 400, 5);
            var settings = new TimeDependSettings(0, 80, 320, 5);
            // Decay values are normalised so that the first one is 1.
            var decay = new DecrementFamily(holder, settings).GetFamily().Single().Values;
            Assert.Equal(1, decay[0], 6);
            // Decrement 0.04 times 5 Hz gives 0.2 per second, the channel's damping.
            var etalon = TimeDependValuesFactory.GetDecrementEtalon(0.2 / 5, 5, 1, holder, settings);
            Assert.Equal(81, etalon.Length);
            // 81 points, the last at index 80 of 100 Hz, which is 0.8 s, with value exp(-0.16),
            // about 0.852.
            Assert.Equal(0.8, etalon.Last().Key, 6);
            Assert.Equal(Math.Exp(-0.2 * 0.8), etalon.Last().Value, 6);
            Assert.InRange(decay.Last(), etalon.Last().Value - 0.01, etalon.Last().Value + 0.01);

            var raw = TimeDependValuesFactory.GetSpektrsValues(holder.DataList.Single(), settings).Values;
            // Decay equals the raw values divided by the first raw value.
            Assert.Equal(decay.Last(), raw.Last() / raw[0], 6);
        }

        [Fact]
        public void PhaseOverTimeGivesDifferencesAgainstTheChosenChannel()
        {
            var holder = Signals.Holder(new DataProject(), 100, 400, 5, 5);
            var settings = new TimeDependSettings(0, 80, 320, 5);
            var phases = TimeDependValuesFactory.GetPhase(holder.DataList, settings);
            var differences = TimeDependValuesFactory.GeTimePhaseDifferences(phases, phases[0]);
            // The chosen channel itself is left out, so one difference remains, for channel 1.
            Assert.Same(phases[1].Data, differences.Single().Data);
            // Identical channels differ in phase by 0 everywhere.
            Assert.All(differences.Single().Values, v => Assert.Equal(0, v, 6));

            var other = TimeDependValuesFactory.GetPhase(holder.DataList, new TimeDependSettings(0, 40, 320, 5));
            // Phases over a different range cannot be compared, and the failure surfaces as an
            // AggregateException.
            Assert.Throws<AggregateException>(() => TimeDependValuesFactory.GeTimePhaseDifferences(other, phases[0]));
        }
    }
}
