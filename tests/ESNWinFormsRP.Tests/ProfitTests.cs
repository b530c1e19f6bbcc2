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

        private static double[] Numbers(string line)
        {
            return line.Replace("%", "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        private static void AssertResults(string output, double earned)
        {
            string[] lines = File.ReadAllLines(output);
            Assert.Equal(earned, Numbers(lines[0])[0], 6);
            Assert.Equal(new[] { 3, 2, 66.6667 }, Numbers(lines[1]).Select(n => System.Math.Round(n, 4)));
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
    }
}
