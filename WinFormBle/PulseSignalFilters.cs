/*
 * Bandpass filters a signal one sample at a time. The constructor computes coefficients for 300
 * samples per second with edges at 0.3 and 8. Each FilterBP call then runs the sample through a
 * chain of fourth-order recursive sections whose delay values persist in the w arrays. Samples
 * must arrive in time order, and each signal stream needs its own instance.
 */
using System;

namespace WinFormBle
{
    /// <summary>
    /// Pulse signal filters.
    /// </summary>
    public class PulseSignalFilters
    {

        /// <summary>
        /// A and d1 to d4 are per-section gain and feedback coefficients; w0 to w4 hold each
        /// section's current and four previous internal values.
        /// </summary>
        double[] A;
        double[] d1;
        double[] d2;
        double[] w0;
        double[] w1;
        double[] w2;
        private int Poles;

        double[] d3;
        double[] d4;
        double[] w3;
        double[] w4;

        public PulseSignalFilters()
        {
            int poles = 4;
            double samplerate = 300;
            double cutoff = 8;
            double cutoffLower = 0.3;
            getFilterCoeffBWBP(poles, samplerate, cutoff, cutoffLower);
        }

        /// <summary>
        /// Gets the filter coeff BW, BP signal filter.
        /// </summary>
        /// <param name="poles">Poles.</param>
        /// <param name="samplerate">Samplerate.</param>
        /// <param name="cutoff">Cutoff.</param>
        /// <param name="cutoffLower">Cutoff lower.</param>
        void getFilterCoeffBWBP(int poles, double samplerate, double cutoff, double cutoffLower)
        {            

            // Each section covers four poles, so integer division drops leftovers; 4 gives one
            // section, and below 4 none, so FilterBP returns its input.
            int p = poles / 4;
            Poles = poles;
            double a = samplerate;
            double a1 = cutoff;
            double a2 = cutoffLower;
            double a3 = System.Math.Cos(Math.PI * (a1 + a2) / a) / System.Math.Cos(Math.PI * (a1 - a2) / a);
            double a3sqr = a3 * a3;
            double tano = System.Math.Tan(System.Math.PI * (a1 - a2) / a);
            double tano_sqr = tano * tano;
            int i;
            A = new double[p];
            d1 = new double[p];
            d2 = new double[p];
            d3 = new double[p];
            d4 = new double[p];
            this.w0 = new double[p];
            this.w1 = new double[p];
            this.w2 = new double[p];
            this.w3 = new double[p];
            this.w4 = new double[p];

            for (i = 0; i < p; ++i)
            {
                // With p = 1 and i = 0, r = sin(pi/4) ≈ 0.707.
                double r = System.Math.Sin(System.Math.PI * (2.0 * i + 1.0) / (4.0 * p));
                // a is reused as the section normaliser once the sample rate is no longer needed.
                a = tano_sqr + 2.0 * tano * r + 1.0;
                A[i] = tano_sqr / a;
                d1[i] = 4.0 * a3 * (1 + tano * r) / a;
                d2[i] = 2.0 * (tano_sqr - 2.0 * a3sqr - 1.0) / a;
                d3[i] = 4.0 * a3 * (1.0 - tano * r) / a;
                d4[i] = -(tano_sqr - 2.0 * tano * r + 1.0) / a;
            }

        }

        /// <summary>
        /// Filters the bandpass signal
        /// </summary>
        /// <returns>The bandpass.</returns>
        /// <param name="val">The signal value.</param>
        public double FilterBP(double val)
        {
            int p = Poles / 4;
            double sum = val;
            int i;
            for (i = 0; i < p; ++i)
            {
                this.w0[i] = d1[i] * this.w1[i] + d2[i] * this.w2[i] + d3[i] * this.w3[i] + d4[i] * this.w4[i] + sum;
                // Weights 1, -2, 1 on lags 0, 2, 4, scaled by A, give this section's output, which
                // feeds the next section.
                sum = A[i] * (this.w0[i] - 2.0 * this.w2[i] + this.w4[i]);
                // Shifting oldest first moves each value back one slot before it is overwritten.
                this.w4[i] = this.w3[i];
                this.w3[i] = this.w2[i];
                this.w2[i] = this.w1[i];
                this.w1[i] = this.w0[i];
            }

            return sum;
        }

    }

}
