/*
 * Converts numeric text tables to and from the range -1 to 1 and scores predicted series against
 * real ones. Input files are read line by line, and each number is tried first with a dot and then
 * with a comma as decimal mark. Map scales each column by its own min and max and returns them in
 * a MaxMin; the InverseMap overloads undo that scaling with the same lists, while the
 * relative-difference maps and InverseDiffMap convert between levels and step-to-step relative
 * changes. The profit methods walk consecutive predicted and real values, count direction hits,
 * and either sum a fixed-stake gain or compound a capital, with the file versions writing a report
 * through PrintProfitResults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ESNWinFormsRP
{
    /// <summary>
    /// Holds no state: every method works only on its arguments and the files they name, and many
    /// overwrite the passed lists or matrices in place.
    /// </summary>
    public class MapAndProfit
    {
        #region Counting Profit
        /// <summary>
        /// Scores one prediction run: step i compares the predicted move Y[0,i]-Y[0,i-1] with the
        /// real move from data[trainLen+i] to data[trainLen+i+1]. Example: a predicted move of +0.2
        /// with real values 50.5 then 51.0 adds 0.5*1000 = 500 to earned, one increase and one
        /// correct increase.
        /// </summary>
        public Profit CountSimpleProfit(Iteration it)
        {
            double decreases = 0.0d;
            double increases = 0.0d;
            double corInc = 0.0d;
            double corDec = 0.0d;
            double earned = 0.0d;

            for (int i = 0; i < it.testLen; ++i)
            {
                // Step 0 has no earlier prediction, so testLen steps give testLen-1 comparisons.
                if (i > 0)
                {
                    double predDiff    = it.Y[0, i] - it.Y[0, i - 1];
                    double realDiff    = it.data[it.trainLen + i + 1] - it.data[it.trainLen + i];
                    // A flat prediction (difference exactly 0) counts as a decrease, and only
                    // predicted rises change earned, by the real move times 1000.
                    if (predDiff > 0.0d)
                    {
                        earned += realDiff * 1000.0d;
                        increases++;
                        if (realDiff > 0.0d) corInc++;
                    }
                    else
                    {
                        decreases++;
                        if (realDiff < 0.0d) corDec++;
                    }
                }
            }
            return new Profit(earned, increases, decreases, corInc, corDec);
        }

        /// <summary>
        /// Rows come from FillContainerForProfitCount as [real, predicted] pairs, and on success
        /// err.line holds the row count, so the loop compares err.line-1 consecutive pairs with the
        /// same rules as the Iteration version and writes the totals to modifiedFile.
        /// </summary>
        public ErrorInfo CountSimpleProfit(string originalFile, string modifiedFile)
        {
            List<double[]> data = new List<double[]>();
            ErrorInfo err = FillContainerForProfitCount(ref data, originalFile);

            // A field of 0 or more is a read or parse error and is passed straight back, so no
            // report is written.
            if (err.field > -1) return err;

            double decreases = 0;
            double increases = 0;
            double corInc = 0;
            double corDec = 0;
            double earned = 0.0d;

            for (int i = 1; i < err.line; ++i)
            {
                double predDiff = data[i][1] - data[i - 1][1];
                double realDiff = data[i][0] - data[i - 1][0];

                if (predDiff > 0.0d)
                {
                    earned += realDiff * 1000.0d;
                    increases++;
                    if (realDiff > 0.0d) corInc++;
                }
                else
                {
                    decreases++;
                    if (realDiff < 0.0d) corDec++;
                }
            }

            PrintProfitResults(corInc, increases, corDec, decreases, earned, modifiedFile);

            return new ErrorInfo(-1, -1);
        }

        /// <summary>
        /// Compounds a starting capital of 10000: on each step with a predicted rise, capital is
        /// multiplied by the real ratio data[trainLen+i+1]/data[trainLen+i], and steps predicted
        /// flat or down leave it unchanged. Returns the gain over 10000. Example: ratios 1.02 then
        /// 0.99, both predicted up, give 10000*1.02*0.99 = 10098, so 98.
        /// </summary>
        public double CountAdvancedProfit(Iteration it)
        {
            double decreases = 0;
            double increases = 0;
            double corInc = 0;
            double corDec = 0;
            double capital = 10000;
            bool hasOwned = false;

            for (int i = 0; i < it.testLen; ++i)
            {
                if (i > 0)
                {
                    double predDiff = it.Y[0, i] - it.Y[0, i - 1];
                    double realDiff = it.data[it.trainLen + i + 1] / it.data[it.trainLen + i];
                    if (predDiff > 0.0d)
                    {
                        if (!hasOwned)
                        {
                           
                            capital = realDiff * capital;
                            hasOwned = true;
                        }
                        else
                        {
                            capital = realDiff * capital;
                        }
                        increases++;
                        // An unchanged price (ratio exactly 1) counts as a correct increase; only
                        // a ratio below 1 counts as a correct decrease.
                        if (realDiff >= 1) corInc++;
                    }
                    else
                    {
                        if (hasOwned) hasOwned = false;
                        decreases++;
                        if (realDiff < 1) corDec++;
                    }
                }
            }

            return capital - 10000;
        }

        /// <summary>
        /// File version of the compounding count over [real, predicted] rows, using the same ratio
        /// and counting rules as the Iteration version.
        /// </summary>
        public ErrorInfo CountAdvancedProfit(string originalFile, string modifiedFile)
        {
            List<double[]> data = new List<double[]>();
            ErrorInfo err = FillContainerForProfitCount(ref data, originalFile);

            if (err.field > -1) return err;

            double decreases = 0;
            double increases = 0;
            double corInc = 0;
            double corDec = 0;
            double capital = 10000;
            bool hasOwned = false;

            for (int i = 1; i < err.line; ++i)
            {
                double predDiff = data[i][1] - data[i - 1][1];
                double realDiff = data[i][0] / data[i - 1][0];
                if (predDiff > 0.0d)
                {
                    if (!hasOwned)
                    {

                        capital = realDiff * capital;
                        hasOwned = true;
                    }
                    else
                    {
                        capital = realDiff * capital;
                    }
                    increases++;
                    if (realDiff >= 1) corInc++;
                }
                else
                {
                    if (hasOwned) hasOwned = false;
                    decreases++;
                    if (realDiff < 1) corDec++;
                }
            }

            // The report's first line is the gain over the starting 10000, not the final capital.
            capital -= 10000;
            PrintProfitResults(corInc, increases, corDec, decreases, capital, modifiedFile);

            return new ErrorInfo(-1, -1);
        }

        #endregion

        #region Mappings

        /// <summary>
        /// Scales each column of the first rows rows to the range -1 to 1 in place and writes them,
        /// space-separated with one row per line, to modifiedFile. The column count comes from
        /// data[0], and the returned bounds are in column order for InverseMap. Example: with
        /// column min 10 and max 20, the value 12.5 becomes 2*(2.5/10)-1 = -0.5.
        /// </summary>
        public MaxMin Map(List<double[]> data, int rows, string modifiedFile)
        {
            StreamWriter sw = new StreamWriter(modifiedFile);

            var max = new List<double>();
            var min = new List<double>();
            var buffer = new List<double[]>();

            // buffer is the transpose: buffer[j] holds column j across all rows, so LINQ Max and
            // Min give per-column bounds.
            for (int i = 0; i < data[0].Length; ++i)
            {
                buffer.Add(new double[rows]);
            }

            for (int i = 0; i < rows; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    buffer[j][i] = data[i][j];
                }
            }

            for (int i = 0; i < buffer.Count; ++i)
            {
                max.Add(buffer[i].Max());
                min.Add(buffer[i].Min());
            }

            // Bounds are captured before any value is overwritten, so they describe the raw data.
            MaxMin maxmin = new MaxMin(max, min);

            for (int i = 0; i < rows; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    data[i][j] = 2 * ((data[i][j] - min[j]) / (max[j] - min[j])) - 1;
                    // Values are formatted with the current thread culture, so the decimal mark in
                    // the file follows it.
                    sw.Write(data[i][j] + " ");
                }
                sw.WriteLine();
            }

            sw.Flush();
            sw.Close();

            return maxmin;
        }

        /// <summary>
        /// Same scaling without a file, but only rows-1 rows take part in the bounds and the
        /// scaling; row rows-1 and any after it keep their raw values. Example: rows = 5 scales
        /// indexes 0 to 3. Returns the same list object, now changed, together with the bounds.
        /// </summary>
        public MappingResults Map(List<double[]> data, int rows)
        {
            var max = new List<double>();
            var min = new List<double>();
            var buffer = new List<double[]>();
            MaxMin maxmin;

            for (int i = 0; i < data[0].Length; ++i)
            {
                buffer.Add(new double[rows - 1]);
            }

            for (int i = 0; i < rows - 1; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    buffer[j][i] = data[i][j];
                }
            }

            for (int i = 0; i < buffer.Count; ++i)
            {
                max.Add(buffer[i].Max());
                min.Add(buffer[i].Min());
            }

            maxmin = new MaxMin(max, min);

            for (int i = 0; i < rows - 1; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    data[i][j] = 2 * ((data[i][j] - min[j]) / (max[j] - min[j])) - 1;
                }
            }

            return new MappingResults(maxmin, data);
        }

        /// <summary>
        /// Reads a whitespace-separated table after its header line and turns it into relative
        /// changes between consecutive lines, (new-old)/old; for example 100 then 105 gives 0.05.
        /// In stock mode only the fifth field is used, otherwise every field. The changes are
        /// scaled and written by the file Map. A missing file returns a MaxMin holding only
        /// ErrorInfo(-1, -1), with max and min null.
        /// </summary>
        public MaxMin CountStockDiff(string originalFile, string modifiedFile, bool isStock)
        {
            List<double[]> container = new List<double[]>();
            StreamReader sr;
            string line = null;
            int lineNr = 0;
            double num;
            double lastNum = 0.0d;
            List<double> lastNumbers = new List<double>();
            // A copy of the current culture with a comma as decimal mark; numbers are tried with
            // the invariant culture first, so "1.5" parses there, while "1,5" falls through to
            // this copy and reads as 1.5.
            System.Globalization.CultureInfo clone = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            clone.NumberFormat.NumberDecimalSeparator = ",";
            char[] delimiters = new char[] { ' ', '\t', ',' };

            try
            {
                sr = new StreamReader(originalFile);
            }
            catch (FileNotFoundException) {
                return new MaxMin(new ErrorInfo(-1, -1));
            }

            sr.ReadLine();

            while ((line = sr.ReadLine()) != null) // loop reading file line by line
            {
                lineNr++;
                // Pieces that already read as comma-decimal numbers stay whole; any other piece is
                // split again on commas, so "10.5,11.2" becomes two fields while "12,5" stays one.
                String[] strs = line.Split(new char[] { ' ', '\t' }).SelectMany(field =>
                    double.TryParse(field, System.Globalization.NumberStyles.Float, clone, out double number) ? new[] { field } : field.Split(delimiters)).ToArray();

                if (isStock)
                {
                    if (strs.Length < 5) 
                    {
                        return new MaxMin(new ErrorInfo(1, 0));
                    }

                    if (!double.TryParse(strs[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num))
                    {
                        if (!double.TryParse(strs[4], System.Globalization.NumberStyles.Float, clone, out num))
                        {
                            return new MaxMin(new ErrorInfo(lineNr, 4));
                        }
                    }

                    // The first data line has no previous value, so it only seeds lastNum and adds
                    // no row.
                    if (lineNr > 1)
                    {
                        double stockDiff = (num - lastNum) / lastNum;
                        container.Add(new double[] { stockDiff });
                    }

                    lastNum = num;
                }
                else
                {
                    int arrayLen = strs.Length;
                    double[] data = new double[arrayLen];
                    double[] buf = new double[arrayLen];

                    for (int i = 0; i < arrayLen; ++i)
                    {
                        if (!Double.TryParse(strs[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out data[i]))
                        {
                            if (!Double.TryParse(strs[i], System.Globalization.NumberStyles.Float, clone, out data[i]))
                            {
                                return new MaxMin(new ErrorInfo(lineNr, i));
                            }
                        }

                        if (lineNr > 1)
                        {
                            // lastNumbers is filled on the first data line, then each column's
                            // entry is replaced after its difference is taken.
                            buf[i] = (data[i] - lastNumbers[i]) / lastNumbers[i];
                            lastNumbers[i] = data[i];
                        }
                        else
                            lastNumbers.Add(data[i]);
                    }
                    if (lineNr > 1) container.Add(buf);
                }
            }

            // container holds one row fewer than the data lines read, so the count passed to Map
            // is lowered to match.
            lineNr--;
            return Map(container, lineNr, modifiedFile);
        }

        /// <summary>
        /// Relative-change step in memory over the first rows-1 rows: row 0 keeps its raw values,
        /// and each later value becomes (value-previous)/previous against the previous row's raw
        /// value; for example 50 then 55 gives 0.1. No scaling happens, so the returned MaxMin has
        /// null bounds.
        /// </summary>
        public MappingResults MapRelativeDiff(List<double[]> data, int rows)
        {
            List<double> lasts = new List<double>();
            double num = 0.0d;

            for (int i = 0; i < rows - 1; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    num = data[i][j];

                    if (i > 0)
                    {
                        double diff = (num - lasts[j]) / lasts[j];
                        // The raw value is saved before data[i][j] is overwritten, so the next row
                        // divides by a level, not by a change.
                        lasts[j] = num;
                        data[i][j] = diff;
                    }
                    lasts.Add(num);
                }
            }

            return new MappingResults(new MaxMin(null, null), data);
        }

        /// <summary>
        /// Like CountStockDiff but keeps raw values: after the header line each row is either the
        /// fifth field alone (stock mode) or all fields, and the table goes to the file Map for
        /// scaling. Empty pieces are dropped here, so runs of spaces add no fields, and since every
        /// data line adds one row, lineNr equals the row count.
        /// </summary>
        public MaxMin StockMap(string originalFile, string modifiedFile, bool isStock)
        {
            List<double[]> container = new List<double[]>();
            StreamReader sr;
            string line = null;
            int lineNr = 0;
            char[] delimiters = new char[] { ' ', '\t', ',' };

            try
            {
                sr = new StreamReader(originalFile);
            }
            catch (FileNotFoundException)
            {
                return new MaxMin(new ErrorInfo(-1, -1));
            }

            sr.ReadLine();
            var clone = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            clone.NumberFormat.NumberDecimalSeparator = ",";

            while ((line = sr.ReadLine()) != null) // loop reading file line by line
            {
                lineNr++;
                var strs = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).SelectMany(field =>
                    double.TryParse(field, System.Globalization.NumberStyles.Float, clone, out double number) ? new[] { field } : field.Split(delimiters, StringSplitOptions.RemoveEmptyEntries)).ToArray();
                double[] data = new double[strs.Length];

                if (isStock)
                {
                    // A line with fewer than five fields fails with field 0 on that line.
                    if (strs.Length < 5)
                    {
                        return new MaxMin(new ErrorInfo(lineNr, 0));
                    }

                    double num;
                    if (!Double.TryParse(strs[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num))
                    {
                        if (!Double.TryParse(strs[4], System.Globalization.NumberStyles.Float, clone, out num))
                        {
                            return new MaxMin(new ErrorInfo(lineNr, 4));
                        }
                    }
                    container.Add(new double[] { num });
                }
                else
                {
                    for (int i = 0; i < strs.Length; ++i)
                    {
                        double num;
                        if (!Double.TryParse(strs[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num))
                        {
                            if (!Double.TryParse(strs[i], System.Globalization.NumberStyles.Float, clone, out num))
                            {
                                return new MaxMin(new ErrorInfo(lineNr, i));
                            }
                        }
                        data[i] = num;
                    }
                    container.Add(data);
                }
            }

            return Map(container, lineNr, modifiedFile);
        }

        #endregion

        #region Inverse Mapping

        /// <summary>
        /// Reads the profit input with no header line: each line needs at least four space- or
        /// tab-separated fields, the third being the real value and the fourth the predicted one,
        /// appended as [real, predicted]. An empty path or missing file gives (0, 0), a short line
        /// gives (line, field count), and a bad third or fourth field gives (line, 1) or (line, 2).
        /// On success it returns the line count with field -1.
        /// </summary>
        private ErrorInfo FillContainerForProfitCount(ref List<double[]> data, string originalFile)
        {
            // Checked first because StreamReader throws ArgumentException, not
            // FileNotFoundException, on an empty path.
            if (originalFile == "") return new ErrorInfo(0, 0);

            StreamReader sr;
            try
            {
                sr = new StreamReader(originalFile);
            }
            catch (FileNotFoundException)
            {
                return new ErrorInfo(0, 0);
            }

            System.Globalization.CultureInfo clone = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            clone.NumberFormat.NumberDecimalSeparator = ",";

            string line = null;
            int lineNr = 0;
            double realData;
            double predictedData;
            char[] delimiters = new char[] { ' ', '\t' };

            while ((line = sr.ReadLine()) != null)
            {
                lineNr++;
                var strs = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length < 4) return new ErrorInfo(lineNr, strs.Length);
                double num;
                if (!Double.TryParse(strs[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num))
                {
                    if (!Double.TryParse(strs[2], System.Globalization.NumberStyles.Float, clone, out num))
                    {
                        return new ErrorInfo(lineNr, 1);
                    }
                }
                realData = num;
                if (!Double.TryParse(strs[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num))
                {
                    if (!Double.TryParse(strs[3], System.Globalization.NumberStyles.Float, clone, out num))
                    {
                        return new ErrorInfo(lineNr, 2);
                    }
                }
                predictedData = num;
                double[] container = new double[] { realData, predictedData };
                data.Add(container);
            }

            return new ErrorInfo(lineNr, -1);
        }

        /// <summary>
        /// Reads a scaled table after its header line and hands it to InverseMap, which writes the
        /// restored values to modifiedFile. It also makes the comma-decimal copy the current thread
        /// culture, so this write and later number formatting on the thread use a comma. A field
        /// that reads under neither culture ends the method with nothing written.
        /// </summary>
        public void ReverseMap(string originalFile, string modifiedFile, List<double> min, List<double> max) // for loading original data!!!
        {
            List<double[]> container = new List<double[]>();
            StreamReader sr = new StreamReader(originalFile);

            string line = null;
            int lineNr = 0;
            sr.ReadLine(); // first line

            var clone = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            clone.NumberFormat.NumberDecimalSeparator = ",";
            System.Threading.Thread.CurrentThread.CurrentCulture = clone;
            
            char[] delimiters = new char[] { ' ', '\t' };

            while ((line = sr.ReadLine()) != null) // loop reading file line by line
            {
                lineNr++;
                string[] strs = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                double[] data = new double[strs.Length];

                for (int i = 0; i < strs.Length; ++i)
                {
                    double num;
                    if (!Double.TryParse(strs[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num))
                    {
                        if (!Double.TryParse(strs[i], System.Globalization.NumberStyles.Float, clone, out num))
                        {
                            return;
                        }
                    }
                    data[i] = num;
                }
                container.Add(data);
            }

            InverseMap(ref container, lineNr, modifiedFile, min, max);
        }

        /// <summary>
        /// Undoes Map: (x+1)*(max-min)/2 + min, written as x*(max-min)/2 + (max-min)/2 + min, with
        /// column j using min[j] and max[j]. Example: min 10, max 20 and x = -0.5 give -2.5+5+10 =
        /// 12.5. The first rows rows are changed in place and written tab-separated to
        /// modifiedFile.
        /// </summary>
        public void InverseMap(ref List<double[]> data, int rows, string modifiedFile, List<double> min, List<double> max)
        {
            StreamWriter sw = new StreamWriter(modifiedFile);

            for (int i = 0; i < rows; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                        data[i][j] = data[i][j] * (max[j] - min[j]) / 2.0d + (max[j] - min[j]) / 2.0d + min[j];
                    sw.Write(data[i][j] + "\t");
                }
                sw.WriteLine();
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Single-series version: each of the first rows values uses the first column's bounds,
        /// min[0] and max[0].
        /// </summary>
        public List<double> InverseMap(List<double> data, int rows, List<double> min, List<double> max)
        {
            for (int i = 0; i < rows; ++i)
            {
                data[i] = data[i] * (max[0] - min[0]) / 2.0d + (max[0] - min[0]) / 2.0d + min[0]; // mapowanie do odpowiednich wartości danych
            }
            return data;
        }

        /// <summary>
        /// Matrix version where each row is one variable and each column a step, so row i uses
        /// min[i] and max[i]; the matrix's own row and column counts set the loops.
        /// </summary>
        public MathNet.Numerics.LinearAlgebra.Matrix<double> InverseMap(MathNet.Numerics.LinearAlgebra.Matrix<double> data, int rows, List<double> min, List<double> max)
        {
            for (int j = 0; j < data.ColumnCount; ++j)
            {
                for (int i = 0; i < data.RowCount; ++i)
                {
                    data[i, j] = data[i, j] * (max[i] - min[i]) / 2.0d + (max[i] - min[i]) / 2.0d + min[i];
                }
            }
            return data;
        }

        /// <summary>
        /// In-memory version of the file overload: same per-column bounds over the first rows rows,
        /// returning the changed list.
        /// </summary>
        public List<double[]> InverseMap(List<double[]> data, int rows, List<double> min, List<double> max)
        {
            for (int i = 0; i < rows; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    data[i][j] = data[i][j] * (max[j] - min[j]) / 2.0d + (max[j] - min[j]) / 2.0d + min[j]; 
                }
            }
            return data;
        }

        /// <summary>
        /// Turns relative changes back into levels: each row from 1 on becomes previous*(1+change),
        /// computed from the already restored previous row. Row 0 must already hold real levels and
        /// is not written; for example 100 followed by changes 0.05 and 0.1 gives 105, then 115.5.
        /// </summary>
        public void InverseDiffMap(List<double[]> data, string modifiedFile)
        {          
            StreamWriter sw = new StreamWriter(modifiedFile);

            for (int i = 1; i < data.Count; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    data[i][j] = data[i - 1][j] * data[i][j] + data[i - 1][j];
                    sw.Write(data[i][j] + "\t");
                }
                sw.WriteLine();
            }

            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Same chain in memory, returning the changed list.
        /// </summary>
        public List<double[]> InverseDiffMap(List<double[]> data)
        {
            for (int i = 1; i < data.Count; ++i)
            {
                for (int j = 0; j < data[i].Length; ++j)
                {
                    data[i][j] = data[i - 1][j] * data[i][j] + data[i - 1][j];
                }
            }
            return data;
        }

        /// <summary>
        /// Single-series version of the same chain.
        /// </summary>
        public List<double> InverseDiffMap(List<double> data)
        {
            for (int i = 1; i < data.Count; ++i)
            {
                data[i] = data[i - 1] * data[i] + data[i - 1];
            }
            return data;
        }

        /// <summary>
        /// Matrix version with steps as columns: column 0 is restored from initValue, one known
        /// level per row, and each later column from the column before it. Example: initValue 100
        /// with changes 0.02 and -0.01 gives 102, then 100.98.
        /// </summary>
        public MathNet.Numerics.LinearAlgebra.Matrix<double> InverseDiffMap(MathNet.Numerics.LinearAlgebra.Matrix<double> data, double[] initValue)
        {
            for (int i = 0; i < data.RowCount; ++i)
            {
                data[i, 0] = initValue[i] * data[i, 0] + initValue[i];
            }

            for (int j = 1; j < data.ColumnCount; ++j)
            {
                for (int i = 0; i < data.RowCount; ++i)
                {
                    data[i, j] = data[i, j - 1] * data[i, j] + data[i, j - 1];
                }
            }

            return data;
        }

        /// <summary>
        /// Writes a three-line report, replacing modifiedFile: the earned amount or capital gain,
        /// then predicted increases, correct ones and their percentage, then the same for
        /// decreases. Example: 10 increases with 7 correct give "10  7  70%".
        /// </summary>
        void PrintProfitResults(double correctInc, double increases, double correctDec, double decreases, double earned, string modifiedFile)
        {
            StreamWriter sw = new StreamWriter(modifiedFile);
            double incPercent = (correctInc / increases) * 100;
            double decPercent = (correctDec / decreases) * 100;
            sw.WriteLine(earned);
            sw.WriteLine(increases + "  " + correctInc + "  " + incPercent + "%");
            sw.WriteLine(decreases + "  " + correctDec + "  " + decPercent + "%");
            sw.Flush();
            sw.Close();
        }

        #endregion
    }

    /// <summary>
    /// Totals from the Iteration-based simple count; the counts are kept as doubles, just as they
    /// are accumulated.
    /// </summary>
    public class Profit
    {
        public double earned { get; set; }
        public double increase { get; set; }
        public double decrease { get; set; }
        public double correct_increase { get; set; }
        public double correct_decrease { get; set; }

        public Profit(double earned, double increase, double decrease, double correct_increase, double correct_decrease)
        {
            this.earned = earned;
            this.increase = increase;
            this.decrease = decrease;
            this.correct_increase = correct_increase;
            this.correct_decrease = correct_decrease;
        }
    }

    /// <summary>
    /// Per-column bounds from Map, index j for column j, later needed by InverseMap. When built
    /// from an ErrorInfo the lists stay null; when built from lists, err stays null.
    /// </summary>
    public class MaxMin
    {
        public List<double> max { get; set; }
        public List<double> min { get; set; }
        public ErrorInfo err { get; set; }
        public MaxMin(List<double> max, List<double> min)
        {
            this.max = max;
            this.min = min;
        }

        public MaxMin(ErrorInfo err)
        {
            this.err = err;
        }
    }

    /// <summary>
    /// Pairs the bounds with the data list, which is the same object passed to the mapping method,
    /// already changed.
    /// </summary>
    public class MappingResults
    {
        public MaxMin maxmin { get; set; }
        public List<double[]> data { get; set; }

        public MappingResults(MaxMin maxmin, List<double[]> data)
        {
            this.maxmin = maxmin;
            this.data = data;
        }
    }

    /// <summary>
    /// Field -1 means success; otherwise line and field locate the problem, and
    /// FillContainerForProfitCount uses field 0 for an empty or missing input path. On success from
    /// that method, line holds the number of rows read.
    /// </summary>
    public class ErrorInfo
    {
        public int line { get; set; }
        public int field { get; set; }
        public double earned { get; set; }

        public ErrorInfo(int line, int field)
        {
            this.line = line;
            this.field = field;
        }
        public ErrorInfo(int line, int field, double earned)
        {
            this.line = line;
            this.field = field;
            this.earned = earned;
        }
    }
}
