/*
 * Checks MapAndProfit's profit and mapping routines against tiny hand-worked files written into a
 * fresh temporary folder, reading each output back as invariant-culture numbers. Both profit
 * routines share one five-row input and the same expected hit counts, differing only in the earned
 * total, and an ErrorInfo whose field is -1 means success.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace ESNWinFormsRP.Tests
{
    public class ProfitTests
    {
        // Real values 10, 11, 10.5, 12, 11; predictions rise, fall, rise, rise
        private static string ProfitFile(string dir)
        {
            string file = Path.Combine(dir, "profit.txt");
            File.WriteAllLines(file, new[] { "1 a 10 1", "2 a 11 2", "3 a 10.5 1.5", "4 a 12 3", "5 a 11 4" });
            return file;
        }

        /// <summary>
        /// Percent signs are dropped before splitting on spaces, so percentages parse as plain
        /// numbers.
        /// </summary>
        private static double[] Numbers(string line)
        {
            return line.Replace("%", "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        private static void AssertResults(string output, double earned)
        {
            string[] lines = File.ReadAllLines(output);
            Assert.Equal(earned, Numbers(lines[0])[0], 6);
            // Predicted rises are 1→2, 1.5→3 and 3→4; the real values rise after two of them
            // (10→11, 10.5→12) and fall after one (12→11), giving 3, 2 and 2/3 = 66.6667 percent.
            Assert.Equal(new[] { 3, 2, 66.6667 }, Numbers(lines[1]).Select(n => System.Math.Round(n, 4)));
            // The one predicted fall, 2→1.5, meets the real fall 11→10.5, giving 1, 1 and 100
            // percent.
            Assert.Equal(new double[] { 1, 1, 100 }, Numbers(lines[2]));
        }

        [Fact]
        public void SimpleProfitEarnsTheRealRiseAfterEachPredictedRise()
        {
            string dir = Helpers.NewFolder(), output = Path.Combine(dir, "simple.txt");

            ErrorInfo err = new MapAndProfit().CountSimpleProfit(ProfitFile(dir), output);

            Assert.Equal(-1, err.field);
            AssertResults(output, 1500);
        }

        [Fact]
        public void AdvancedProfitCompoundsTheCapitalWhileHolding()
        {
            string dir = Helpers.NewFolder(), output = Path.Combine(dir, "advanced.txt");

            ErrorInfo err = new MapAndProfit().CountAdvancedProfit(ProfitFile(dir), output);

            Assert.Equal(-1, err.field);
            // Starting capital 10000 is multiplied by each real ratio that follows a predicted
            // rise (11/10, 12/10.5, 11/12), and the starting 10000 is subtracted.
            AssertResults(output, 10000 * 1.1 * 12 / 10.5 * 11 / 12 - 10000);
        }

        [Fact]
        public void ProfitFileErrorsGiveTheLineAndField()
        {
            string dir = Helpers.NewFolder(), bad = Path.Combine(dir, "bad.txt");
            File.WriteAllLines(bad, new[] { "1 a 10 1", "2 a x 2" });
            var profit = new MapAndProfit();

            ErrorInfo missing = profit.CountSimpleProfit(Path.Combine(dir, "none.txt"), Path.Combine(dir, "out.txt"));
            ErrorInfo badNumber = profit.CountAdvancedProfit(bad, Path.Combine(dir, "out.txt"));

            Assert.Equal(0, missing.field);
            Assert.Equal(2, badNumber.line);
            Assert.Equal(1, badNumber.field);
        }

        private static double[] Mapped(string file)
        {
            return File.ReadAllLines(file).Select(line => double.Parse(line.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void FileMappingsNormaliseTheClosesAndTheirChangesAndMapBack()
        {
            string dir = Helpers.NewFolder(), stock = Path.Combine(dir, "stock.csv"), values = Path.Combine(dir, "values.txt");
            // Closes 10, 12, 9, 13: changes 0.2, -0.25, 4/9
            File.WriteAllLines(stock, new[] { "Date,Open,High,Low,Close,Volume", "d1,1,1,1,10,5", "d2,1,1,1,12,5", "d3\t1,5\t1\t1\t9,0\t5", "d4,1,1,1,13,5" });
            // The header line is followed by the values 2, 4 and 3.
            File.WriteAllLines(values, new[] { "value", "2", "4", "3" });
            var profit = new MapAndProfit();

            MaxMin closes = profit.StockMap(stock, Path.Combine(dir, "closes.txt"), true);
            MaxMin changes = profit.CountStockDiff(stock, Path.Combine(dir, "changes.txt"), true);
            profit.CountStockDiff(values, Path.Combine(dir, "valuechanges.txt"), false);

            // Closes span 9..13, so each maps as (x - 11) / 2: 10 → -0.5, 12 → 0.5, 9 → -1, 13 →
            // 1; the d3 row with tabs and decimal commas must still read as 9.
            Assert.Equal(new[] { -0.5, 0.5, -1, 1 }, Mapped(Path.Combine(dir, "closes.txt")));
            Assert.Equal(new[] { 13.0, 9.0 }, closes.max.Concat(closes.min));
            // Changes span -0.25..4/9, so 0.2 maps to (0.2 - 0.097222) / 0.347222 = 0.296;
            // rounding to 12 places absorbs floating error.
            Assert.Equal(new[] { 0.296, -1, 1 }, Mapped(Path.Combine(dir, "changes.txt")).Select(d => System.Math.Round(d, 12)));
            // With the flag false the input is a headed single column: 2→4 changes by +1 and 4→3
            // by -0.25, the two ends of the range.
            Assert.Equal(new[] { 1.0, -1.0 }, Mapped(Path.Combine(dir, "valuechanges.txt")));

            // StockMap leaves its file open: the short line goes to a copy
            File.WriteAllLines(Path.Combine(dir, "short.csv"), File.ReadAllLines(stock).Concat(new[] { "" }));
            Assert.Equal(5, profit.StockMap(Path.Combine(dir, "short.csv"), Path.Combine(dir, "closes.txt"), true).err.line);

            string normalised = Path.Combine(dir, "normalised.txt"), back = Path.Combine(dir, "back.txt");
            File.WriteAllLines(normalised, new[] { "value", "-0.5", "1" });
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The thread culture is restored in finally so a culture change made during ReverseMap
            // cannot reach later tests.
            try
            {
                profit.ReverseMap(normalised, back, closes.min, closes.max);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // Mapping back with min 9 and max 13 turns -0.5 into 10 and 1 into 13.
            Assert.Equal(new[] { 10.0, 13.0 }, Mapped(back));
        }
    }
}
