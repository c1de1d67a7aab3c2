/*
 * Resolves a data matrix D into concentration profiles (conc) and spectral profiles (abss) with an
 * alternating least-squares loop, so that conc * abss approximates D. The constructor does all of
 * the work. It seeds one factor from an EvolvingFactorAnalysis result and then works out the
 * submatrix layout and the active constraints from its flags, asking on the console for anything
 * the arguments leave open. It then alternates between solving C from D and S and solving S from D
 * and C, applying the constraints after each solve. It keeps the iterate with the lowest residual
 * and stops on convergence, on 21 consecutive non-improving steps, or after nit iterations. The
 * static helpers do the filling, index searching, pseudo-inverse solves and row normalization.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvovia.PlugIns.Analysis.MCR
{
	/// <summary>
	/// This class implements the core of an Multivariate Curve Resolution - Alternating Least Squares algorithm.  This algorithm
	/// can be used to resolve 2 or 3 dimensional data into pure-component basis sets.
	/// </summary>
	public class ALS
	{
        /// <summary>
        /// abss holds one spectral profile per row across D's columns, and conc holds one
        /// concentration profile per column across D's rows. Both are excluded from XML
        /// serialization and are exposed as arrays through the properties below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
		public Matrix abss;
        [System.Xml.Serialization.XmlIgnore]
        public Matrix conc;

        /// <summary>
        /// Both properties convert through Matrix's explicit double[,] cast on each read, so they
        /// reflect whatever conc and abss hold at that moment.
        /// </summary>
        public double[,] Abss { get { return (double[,])abss; } }
        public double[,] Conc { get { return (double[,])conc; } }

		/// <summary>
		/// Leaves abss and conc null; only the resolving constructor below fills them.
		/// </summary>
		public ALS()
		{
		}

        /// <summary>
        /// Writes a console line and throws InvalidOperationException when the condition is false.
        /// The constructor uses it to reject invalid console answers and unsupported options, which
        /// ends construction.
        /// </summary>
        public static void assert(bool x)
		{
            if (!x)
			{
                Console.Out.WriteLine("Crashing. . .");
                throw new InvalidOperationException("MCR-ALS check failed.");
            }
        }

        /// <summary>
        /// Tolerance passed to PseudoInverse by Backslash and Slash. Because it is public, static
        /// and mutable, changing it affects every later solve in the process.
        /// </summary>
        public static double EPSILON = 0.0001;

            /// <summary>
            /// Runs the whole resolution inside the constructor and blocks on Console.In whenever
            /// nexp &gt; 1 or when csel or ssel is supplied. On return, conc and abss hold the best
            /// iterate found, with the M x N data split into an M x K conc and a K x N abss.
            /// </summary>
            public ALS(Matrix d, int numComponents, bool specPos, bool concPos, bool specUnimod, bool concUnimod, bool specClos, bool concClos, int nexp = 1, int nit = 50, double tolsigma = 0.001, int[,] isp = null, Matrix csel = null, Matrix ssel = null, Matrix vclos1 = null, Matrix vclos2 = null)
            {
                // nexp: number of experiments
                // nit: maximum number of iterations
                // tolsigma: tolerance for the stop criterion
                // isp: species present, rows: replicates, cols: species
                // csel: concentration selectivity (locking)
                // ssel: spectral selectivity (locking)
                // vclos1, vclos2: closure constraint values
                Matrix D = d;
                // E provides the starting factor; its column count fixes K, the number of
                // components used everywhere below.
                Matrix E = new EvolvingFactorAnalysis(D, numComponents).E;
                int[] C_iniM, C_finM, S_iniN, S_finN;
                bool same_iC = true, same_iS = true;
                int modC = 0, trilinearC = 0, trilinearCS = 0;

                // An absent selectivity matrix becomes 0 x 0, so the later rows and cols tests can
                // treat "not given" and "empty" the same. The (object) cast makes this a reference
                // test that bypasses any == operator Matrix may define.
                if ((object)csel == null)
                {
                    csel = (Matrix)new double[0, 0];
                }
                if ((object)ssel == null)
                {
                    ssel = (Matrix)new double[0, 0];
                }

                // M and N are the data dimensions and K the component count. M is later reset from
                // conc.rows and N is used for residual averaging, so both must match D.
                int M = D.rows;
                int N = D.cols;
                int K = E.cols;
                // With iniC fixed at 1, conc starts as E and abss comes from a least-squares
                // solve. The else path would instead start abss from E and derive conc.
                int iniC = 1;   // C initialized from the factor estimate

                // By default every species is present in every experiment (an nexp x K matrix of
                // ones). The per-experiment zeroing step in the loop reads rows of isp by C
                // submatrix index.
                if (isp == null || isp.GetLength(0) == 0)
                {
                    isp = FillI(nexp, K, 1);
                }

                if (iniC == 1)   // C was initialized
                {
                    conc = E;
                    M = conc.rows;
                    // Backslash computes pinv(conc) * D. For example, a 100 x 3 conc and a 100 x
                    // 200 D give a 3 x 200 abss, the least-squares S for the current C.
                    abss = (Matrix)Backslash(conc, D);   //% Initialization of S
                }
                else
                {  // S was initialized !
                    assert(iniC == 2);
                    abss = E;
                    N = abss.cols;
                    // Slash computes D * pinv(abss), the least-squares C that satisfies C * abss ≈
                    // D.
                    conc = (Matrix)Slash(D, abss);   //% Initialization of C
                }

                /* ********************************************* */
                /*   Generate the augmented matrix structure     */
                /* ********************************************* */

                if (nexp == 1)
                {
                    C_iniM = new int[1];
                    C_finM = new int[1];
                    S_iniN = new int[1];
                    S_finN = new int[1];
                    C_iniM[0] = 0;
                    C_finM[0] = N;
                    S_iniN[0] = 0;
                    S_finN[0] = M;
                }

                int iter = 0;
                int checkc = 0;
                // nn = 99 means no three-way layout was chosen. The trilinearity setup tests nn
                // against 1, 2 and 3 only, so it assigns trilinearC only after a layout was read.
                int nn = 99;
                int nexpr = 1;
                int nexpc = 1;
                double[] sv = null;
                double[] sv2 = null;
                // normflag selects the spectral normalization at the end of each S step: 0 leaves
                // spectra unscaled, 1 divides each row by its maximum, 2 scales each row to unit
                // length.
                int normflag = 0;
                int csel_equ_leq = 0;
                int ssel_equ_leq = 0;
                int shape_opt = 0;
                int[,] mod1 = null;
                int[,] mod2 = null;
                double lambda = 1.0001;

                double mu = 1.0001;
                int unimodcut = 0;
                // cutnegval (for S) and ic (for C) choose the non-negativity method: 0 clips
                // negatives to zero, 1 solves NNLS row by row or column by column, 2 stops with an
                // error. The value 99 matches none of these, which switches the step off.
                int cutnegval = 1;
                int ic = 1;
                int[,] isp1 = null;
                int[,] isp2 = null;
                int flagclos = 0;
                double[] cv = null, cb = null;
                int[,] Aclos = null;
                int[,] B = null;
                int[] ki5 = null;
                int[] ki6 = null;
                int[] ki7 = null;
                int[] ki = null;
                int[] ki2 = null;
                int[] ki3 = null;
                int[] ki4 = null;
                int[] final_Cshap = null;
                int[] final_Sshap = null;

                // sum_tc is a K x nexp table of per-species totals for each C submatrix, seeded
                // with ones. distc later stores those totals relative to the first submatrix.
                Matrix sum_tc = (Matrix)Fill(K, nexp, 1.0f);
                int[] ki6c = new int[nexp];
                int[] ki6r = new int[nexp];
                // Each experiment h owns the conc rows [S_iniN[h], S_finN[h]) and the abss columns
                // [C_iniM[h], C_finM[h]). Every per-submatrix step in the loop slices with these
                // bounds, so they must cover D without gaps.
                C_iniM = new int[nexp];
                C_finM = new int[nexp];
                S_iniN = new int[nexp];
                S_finN = new int[nexp];
                List<int> choices;
                int[] set;
                int[] ind_C_bound;
                int[] ind_closc, ind_closr, ind_shape;
                Matrix Q, RR, XX, XS;
                double scale_axis, residualD2, residualQ2, residualD, residualQ, residualD2_1, residualQ2_1, modresidual;
                double[] xres;
                Matrix distc;
                Matrix final_abss = null, final_conc = null, final_XX, final_Q;
                double[] final_fitres;
                Matrix final_sum_tc = null;

                // A single experiment is one block covering all M rows of conc and all N columns
                // of abss, with every species marked present.
                if (nexp == 1)    //...........................Experiments 1 & 2
                {
                    ki6c[0] = M;
                    S_iniN[0] = 0;
                    S_finN[0] = ki6c[0];
                    C_finM[0] = N;
                    nexpr = 1;
                    nexpc = 1;
                    for (int i = 0; i < K; i++)
                    {
                        isp[0, i] = 1;
                    }
                }
                else        //.........................Experiment 3: three-way data sets
                {
                    assert(nexp > 1);
                    Console.Out.WriteLine("CLASSIFICATION OF THREE-WAY DATA SETS");
                    Console.Out.WriteLine("Column-wise augmented data matrix (1)");
                    Console.Out.WriteLine("Row-wise augmented data matrix (2)");
                    Console.Out.WriteLine("Column- and row-wise augmented data matrix (3)");
                    Console.Out.WriteLine("Define your data set: ");
                    // int.Parse throws FormatException on non-numeric input, and the assert
                    // rejects any layout other than 1 (stacked C blocks), 2 (side-by-side S
                    // blocks) or 3 (both).
                    nn = int.Parse(Console.In.ReadLine());
                    assert(nn == 1 || nn == 2 || nn == 3);
                    if (1 == nn)
                    {
                        nexpr = 1;
                        C_iniM[0] = 0;
                        C_finM[0] = N;
                        nexpc = nexp;
                        S_iniN[0] = 0;
                        // Row bounds accumulate: entered row counts of 10 and 15 give S_iniN = {0,
                        // 10} and S_finN = {10, 25}. Every block shares the full column range [0,
                        // N).
                        for (int i = 0; i < nexpc; i++)
                        {
                            Console.Out.WriteLine("");
                            Console.Out.WriteLine("C matrix, submatrix number " + i);
                            Console.Out.WriteLine("Enter the number of rows: ");
                            ki6c[i] = int.Parse(Console.In.ReadLine());
                            S_finN[i] = ki6c[i];
                            if (i > 0)
                            {
                                S_iniN[i] = S_finN[i - 1];
                                S_finN[i] = S_iniN[i] + ki6c[i];
                            }
                            C_iniM[i] = 0;
                            C_finM[i] = N;
                        }
                    }
                    else if (2 == nn)
                    {
                        nexpc = 1;
                        S_iniN[0] = 0;
                        S_finN[0] = M;
                        nexpr = nexp;
                        C_iniM[0] = 0;
                        // Column bounds accumulate the same way: column counts of 50 and 40 give
                        // C_iniM = {0, 50} and C_finM = {50, 90}, while the C side stays one block
                        // of M rows.
                        for (int i = 0; i < nexpr; i++)
                        {
                            Console.Out.WriteLine("");
                            Console.Out.WriteLine("S matrix, submatrix number " + i);
                            Console.Out.WriteLine("Enter the number of columns: ");
                            ki6r[i] = int.Parse(Console.In.ReadLine());
                            C_finM[0] = ki6r[0];
                            if (i > 0)
                            {
                                C_iniM[i] = C_finM[i - 1];
                                C_finM[i] = C_iniM[i] + ki6r[i];
                            }
                        }
                    }
                    else
                    {
                        assert(nn == 3);
                        Console.Out.WriteLine("How many submatrices does the C matrix have?");
                        nexpc = int.Parse(Console.In.ReadLine());
                        Console.Out.WriteLine("How many submatrices does the S matrix have?");
                        nexpr = int.Parse(Console.In.ReadLine());
                        // In the fully augmented layout the grid of C blocks times S blocks must
                        // account for every experiment, for example 2 x 3 = 6 = nexp.
                        assert(nexpr * nexpc == nexp);
                        S_iniN[0] = 0;
                        // Same cumulative row-bound scheme as layout 1, for the nexpc C
                        // submatrices.
                        for (int i = 0; i < nexpc; i++)
                        {
                            Console.Out.WriteLine("");
                            Console.Out.WriteLine("C matrix, submatrix " + i);
                            Console.Out.WriteLine("Enter the number of rows:");
                            ki6c[i] = int.Parse(Console.In.ReadLine());
                            S_finN[i] = ki6c[i];
                            if (i > 0)
                            {
                                S_iniN[i] = S_finN[i - 1];
                                S_finN[i] = S_iniN[i] + ki6c[i];
                            }
                        }
                        C_iniM[0] = 0;
                        // Same cumulative column-bound scheme as layout 2, for the nexpr S
                        // submatrices.
                        for (int i = 0; i < nexpr; i++)
                        {
                            Console.Out.WriteLine("");
                            Console.Out.WriteLine("S matrix, submatrix " + i);
                            Console.Out.WriteLine("Enter the number of columns:");
                            ki6r[i] = int.Parse(Console.In.ReadLine());
                            C_finM[i] = ki6r[i];
                            if (i > 0)
                            {
                                C_iniM[i] = C_finM[i - 1];
                                C_finM[i] = C_iniM[i] + ki6r[i];
                            }
                        }
                    }
                }


                /* ******************** */
                /*   CONSTRAINTS OF C   */
                /* ******************** */

                choices = new List<int>();
                // Each enabled constraint family adds one code, so set holds codes 1 to 5 at most
                // once each. Later tests use Find(set, code).Length only to check whether a code
                // is present.
                if (specPos || concPos)
                {
                    choices.Add(1);
                }
                if (specUnimod || concUnimod)
                {
                    choices.Add(2);
                }
                if (specClos || concClos)
                {
                    choices.Add(3);
                }
                if (csel.rows != 0 && csel.cols != 0)
                {
                    choices.Add(4);
                }
                if (ssel.rows != 0 && ssel.cols != 0)
                {
                    choices.Add(5);
                }
                set = choices.ToArray(); // 1-> non-negativity, 2 -> unimodality, 3 -> closure, 4 -> concentration selectivity, 5 -> spectral selectivity

                if (nexpc > 1)
                {
                    Console.Out.WriteLine("Do you want to apply the same constraints to all submatrices of C? [y/n]");
                    string option = Console.In.ReadLine();
                    // Only an answer starting with y or Y counts as yes. An empty line or any
                    // other answer sets the per-submatrix flag to false.
                    if (!string.IsNullOrEmpty(option) && (option[0] == 'y' || option[0] == 'Y'))
                    {
                        same_iC = true;
                    }
                    else
                    {
                        same_iC = false;
                    }
                }

                if (nexpr > 1)
                {
                    Console.Out.WriteLine("Do you want to apply the same constraints to all submatrices of S? [y/n]");
                    string option = Console.In.ReadLine();
                    if (!string.IsNullOrEmpty(option) && (option[0] == 'y' || option[0] == 'Y'))
                    {
                        same_iS = true;
                    }
                    else
                    {
                        same_iS = false;
                    }
                }

                // Without code 1, ic and cutnegval become 99, so neither the C nor the S
                // non-negativity branch in the loop matches, and the presence tables are all
                // zeros.
                ind_C_bound = Find(set, 1);   // Find whether non-negativity is one of the options
                if (ind_C_bound.Length == 0)
                {
                    isp2 = FillI(nexpc, K, 0);
                    isp1 = FillI(K, nexpr, 0);
                    ic = 99;
                    cutnegval = 99;
                }
                else
                {
                    // shape_opt records which side is non-negative: 1 for C only, 3 for S only, 2
                    // for both. The loop tests 1 or 2 for C and 2 or 3 for S.
                    if (specPos && concPos)
                    {
                        shape_opt = 2;
                    }
                    else if (specPos)
                    {
                        shape_opt = 3;
                    }
                    else if (concPos)
                    {
                        shape_opt = 1;
                    }
                    // Spectral non-negativity uses NNLS (cutnegval 1) on every species of every S
                    // block, since isp1 (K x nexpr) is all ones on every path here.
                    if (3 == shape_opt || 2 == shape_opt) //.........Spectral non-negativity
                    {
                        cutnegval = 1;
                        if (1 == nexp || same_iS)
                        {
                            if (cutnegval != 0)
                            {
                                isp1 = FillI(K, nexpr, 1);
                            }
                            else
                            {
                                isp1 = FillI(K, nexpr, 1);
                            }
                        }
                        if (!same_iS)
                        {
                            isp1 = FillI(K, nexpr, 1);
                        }
                    }
                    // Concentration non-negativity uses NNLS (ic 1). isp2 (nexpc x K) marks every
                    // species for clipping; only the ic == 0 path reads it.
                    if (1 == shape_opt || 2 == shape_opt) //..........Concentration non-negativity
                    {
                        ic = 1;
                        assert(ic == 0 || 1 == ic || 2 == ic);
                        if (1 == nexp || same_iS)
                        {
                            isp2 = FillI(nexpc, K, 1);
                        }
                        if (!same_iC)
                        {
                            isp2 = new int[nexpc, K];
                            for (int r = 0; r < nexpc; r++)
                            {
                                for (int c = 0; c < K; c++)
                                {
                                    isp2[r, c] = 1;
                                }
                            }
                        }
                    }
                }

                // modC encodes which side is unimodal: 1 for C, 2 for S, 3 for both. mod1 and mod2
                // flag per block and species, and lambda, mu and unimodcut are passed on unchanged
                // to Constraints.Unimod.
                if (Find(set, 2).Length != 0)   //........Unimodality
                {
                    if (specUnimod && concUnimod)
                    {
                        modC = 3; // both spec and Conc are unimodal
                    }
                    else if (specUnimod)
                    {
                        modC = 2; // spec is unimod
                    }
                    else if (concUnimod)
                    {
                        modC = 1; // conc is unimod
                    }
                    if (2 == modC || 3 == modC)
                    {
                        mod1 = FillI(nexpr, K, 1);   // Flag to impose unimodality in the spectra ! rows: replicates cols: species
                        lambda = 1.0001;
                    }
                    if (1 == modC || 3 == modC)
                    {
                        mod2 = FillI(nexpc, K, 1);   // Flag to impose unimodality in the concentration profiles
                        mu = 1.0001;
                    }
                    unimodcut = 1;
                }

                // flagclos adds 2 for spectral closure and 1 for concentration closure, so 1 means
                // C only, 2 means S only and 3 means both.
                ind_closc = Find(set, 3);
                if (ind_closc.Length == 0)
                {
                    normflag = 0;
                }
                else
                {
                    if (specClos)
                    {
                        flagclos = 2;
                    }
                    if (concClos)
                    {
                        flagclos += 1; // 1: conc, 3: both
                    }
                    // The closure parameters are fixed: single-entry arrays of ones, plus a 1 x K
                    // Aclos of ones and a 1 x K B of zeros. They are read at index h by the
                    // closure steps in the loop. Because cv and cb are 1, sv and sv2 are never
                    // loaded from vclos1 or vclos2.
                    cv = new double[] { 1.0 };
                    cb = new double[] { 1.0 };
                    ki7 = new int[] { 1 };
                    ki6 = new int[] { 1 };
                    ki5 = new int[] { 1 };
                    Aclos = FillI(1, K, 1);
                    B = FillI(1, K, 0);
                }
                ind_closr = Find(set, 4);
                if (ind_closr.Length != 0)   //..........Concentration equality (known) constraint
                {
                    if ((object)csel == null || csel.rows == 0 || csel.cols == 0)
                    {
                        assert(false);
                    }
                    Console.Out.WriteLine("\nConcentration equality (known) / less than (selectivity) constraints will be applied!");
                    Console.Out.WriteLine("Are they equality constraints (0) or less than constraints (1)?");
                    // 0 means csel values are imposed exactly, 1 means they act as upper bounds.
                    // int.Parse throws on non-numeric input.
                    csel_equ_leq = int.Parse(Console.In.ReadLine());
                    assert(csel_equ_leq == 0 || 1 == csel_equ_leq);
                    // FindR and FindC scan in the same row-major order, so ki[i] and ki2[i]
                    // together give the row and column of the i-th locked entry of csel.
                    ki = FindR((double[,])csel);
                    ki2 = FindC((double[,])csel);
                    for (int i = 0; i < ki.Length; i++)
                    {
                        int iR = ki[i];
                        int iC = ki2[i];
                        // The locked values are written into the starting conc as well. The loop
                        // re-imposes them on every pass because each new C solve overwrites them.
                        conc[iR, iC] = csel[iR, iC];
                    }
                }
                ind_shape = Find(set, 5);
                // Mirrors the concentration case: nonzero finite entries of ssel pin or cap the
                // matching entries of abss. These locks act on the abss that the first C solve
                // reads.
                if (ind_shape.Length != 0)   //..........Spectra equality (known) constraint
                {
                    if ((object)ssel == null || ssel.rows == 0 || ssel.cols == 0)
                    {
                        assert(false);
                    }
                    Console.Out.WriteLine("\nSpectra equality (known) / less than (selectivity) constraints will be applied!");
                    Console.Out.WriteLine("Are they equality constraints (0) or less than constraints (1)?");
                    ssel_equ_leq = int.Parse(Console.In.ReadLine());
                    assert(ssel_equ_leq == 0 || 1 == ssel_equ_leq);
                    ki3 = FindR((double[,])ssel);
                    ki4 = FindC((double[,])ssel);
                    for (int i = 0; i < ki3.Length; i++)
                    {
                        int iR = ki3[i];
                        int iC = ki4[i];
                        abss[iR, iC] = ssel[iR, iC];
                    }
                }
                // Code 6 (shape constraints) and FNNLS are rejected by throwing through assert
                // rather than being skipped.
                if (Find(set, 6).Length != 0)
                {
                    Console.Out.WriteLine("Shape constraints not implemented");
                    assert(false);
                }
                // For multi-experiment data the trilinearity structure is always requested.
                // final_Cshap and final_Sshap then flag which species' C or S profiles are
                // processed by Trilin.
                if (Find(set, 7).Length != 0 || nexp > 1)   //..........Trilinearity
                {
                    Console.Out.WriteLine("\nChoose structure of three-way data sets: [0/1/2/3]");
                    Console.Out.WriteLine("  0: No trilinear");
                    Console.Out.WriteLine("  1: Trilinear, equal shape and synchronization (all species)");
                    Console.Out.WriteLine("  2: Trilinear without synchronization (all species)");
                    Console.Out.WriteLine("  3: Trilinear and synchronization for only some species");
                    trilinearCS = int.Parse(Console.In.ReadLine());
                    assert(trilinearCS >= 0 && !(trilinearCS > 3));
                    // trilinearC (1 = C, 2 = S, 3 = both) follows the layout: stacked C blocks
                    // imply C and side-by-side S blocks imply S. Only the fully augmented layout
                    // asks.
                    trilinearC = 99;
                    final_Cshap = new int[K];
                    final_Sshap = new int[K];
                    for (int i = 0; i < K; i++)
                    {
                        final_Cshap[i] = 0;
                        final_Sshap[i] = 0;
                    }
                    if (trilinearCS == 0 || trilinearCS == 1 || trilinearCS == 2 || trilinearCS == 3)
                    {
                        if (nn == 3)
                        {
                            Console.Out.WriteLine("\nChoose the mode of application of the trilinearity constraint");
                            Console.Out.WriteLine("  1: C matrix");
                            Console.Out.WriteLine("  2: S matrix");
                            Console.Out.WriteLine("  3: C and S matrices");
                            trilinearC = int.Parse(Console.In.ReadLine());
                            assert(trilinearC == 1 || trilinearC == 2 || trilinearC == 3);
                        }
                        if (nn == 2)
                        {
                            trilinearC = 2;
                        }
                        if (nn == 1)
                        {
                            trilinearC = 1;
                        }
                    }
                    if (trilinearC == 1 || trilinearC == 3)
                    {
                        if (trilinearCS == 1 || trilinearCS == 2)
                        {
                            for (int i = 0; i < final_Cshap.Length; i++)
                            {
                                final_Cshap[i] = 1;
                            }
                        }
                        if (trilinearCS == 3)
                        {
                            Console.Out.WriteLine("Choose which profiles in C are trilinear: (e.g. 1, 0, 1, 1, ...)");
                            // Profiles are entered as comma-separated 0/1 flags. The array needs
                            // at least K entries, because the loop reads index h up to K - 1.
                            final_Cshap = getInputArray();
                        }
                    }
                    // The same selection, applied to spectra: flagged species have their S rows
                    // passed through Trilin.
                    if (2 == trilinearC || 3 == trilinearC)
                    {
                        if (trilinearCS == 1 || trilinearCS == 2)
                        {
                            for (int i = 0; i < final_Sshap.Length; i++)
                            {
                                final_Sshap[i] = 1;
                            }
                        }
                        if (trilinearCS == 3)
                        {
                            Console.Out.WriteLine("Choose which profiles in C are trilinear: (e.g. 1, 0, 1, 1, ...)");
                            final_Sshap = getInputArray();
                        }
                    }
                }

                // X_shown keeps an untouched copy of the input, and D is replaced by its
                // K-component PCAReproduction. Fitting uses D, while the second residual measures
                // the fit against the original data.
                Matrix X_shown = D.Duplicate();
                D = new PCAReproduction(X_shown, K).X;
                residualD2_1 = 0; residualQ2_1 = 0;                         // initialize and calculate sum of squares of the original and the reduced data
                for (int i = 0; i < X_shown.rows; i++)
                {
                    for (int j = 0; j < X_shown.cols; j++)
                    {
                        residualD2_1 += X_shown[i, j] * X_shown[i, j];
                    }
                }
                for (int j = 0; j < D.rows; j++)
                {
                    for (int k = 0; k < D.cols; k++)
                    {
                        residualQ2_1 += D[j, k] * D[j, k];
                    }
                }
                // scale_axis starts as the square root of the original sum of squares and then
                // tracks the best RMS residual. Any first-iteration residual is therefore very
                // likely to count as an improvement.
                scale_axis = System.Math.Sqrt(residualD2_1);
                distc = new Matrix(K, nexpc);
                // Each pass has a fixed order: solve C, constrain C, refresh the totals, solve S
                // from the constrained C, constrain S, measure the residual, keep the best result,
                // test for a stop. Reordering would let an unconstrained factor feed the next
                // solve.
                while (iter < nit)
                {
                    iter++;
                    // C is recomputed from the current S on every pass, so every C constraint
                    // below must be re-applied each iteration.
                    conc = (Matrix)Slash(D, abss);
                    if (ind_C_bound.Length != 0)
                    {
                        if (shape_opt == 1 || shape_opt == 2)
                        {
                            for (int h = 0; h < nexpc; h++)
                            {
                                // Clocal is a copy of the rows of submatrix h. Changes to it reach
                                // conc only through the write-back loop at the end of this block.
                                int init1 = S_iniN[h];
                                int fin = S_finN[h];
                                Matrix Clocal = new Matrix(fin - init1, conc.cols);
                                for (int i = 0; i < Clocal.rows; i++)
                                {
                                    for (int j = 0; j < Clocal.cols; j++)
                                    {
                                        Clocal[i, j] = conc[i + init1, j];
                                    }
                                }
                                // The clipping variant zeros negative entries only for species
                                // flagged in isp2 for this block.
                                if (ic == 0)
                                {
                                    for (int s = 0; s < K; s++)
                                    {
                                        if (isp2[h, s] == 1)
                                        {
                                            for (int t = 0; t < fin - init1; t++)
                                            {
                                                if (Clocal[t, s] < 0)
                                                {
                                                    Clocal[t, s] = 0;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Each data row ii is solved as a non-negative least-squares
                                // problem against the transposed spectra (N x K), giving K
                                // non-negative concentrations for that row.
                                if (ic == 1)
                                {
                                    for (int ii = init1; ii < fin; ii++)
                                    {
                                        double[,] tmp = new double[D.cols, 1];
                                        for (int p = 0; p < D.cols; p++)
                                        {
                                            tmp[p, 0] = D[ii, p];
                                        }
                                        double[,] res = (double[,])Constraints.SCA_NNLS((Matrix)NationalInstruments.Analysis.Math.LinearAlgebra.Transpose((double[,])abss), (Matrix)tmp);
                                        for (int l = 0; l < Clocal.cols; l++)
                                        {
                                            Clocal[ii - init1, l] = res[l, 0];
                                        }
                                    }
                                }
                                if (ic == 2) //fnnls
                                {
                                    Console.Out.WriteLine("FNNNLS not implemented yet");
                                    assert(false);
                                }
                                // Copies the constrained block back into the same rows of conc.
                                for (int r = init1; r < fin; r++)
                                {
                                    for (int c = 0; c < conc.cols; c++)
                                    {
                                        conc[r, c] = Clocal[r - init1, c];
                                    }
                                }
                            }
                        }
                    }
                    if (trilinearCS >= 1 & (trilinearC == 1 || trilinearC == 3))
                    {
                        for (int h = 0; h < K; h++)
                        {
                            if (final_Cshap[h] == 1)
                            {
                                // Species h's concentration column is passed to Trilin with the
                                // number of C blocks, then written back. Trilin's T replaces row h
                                // of sum_tc.
                                Matrix Ctrilin = conc[0, -1, h, h + 1];
                                var tr = new Trilin(Ctrilin, nexpc, trilinearCS);
                                conc[0, -1, h, h + 1] = Ctrilin;
                                sum_tc[h, h + 1, 0, -1] = tr.T;
                                // distc expresses each block total relative to the first block:
                                // totals {4, 2, 6} give {1, 0.5, 1.5}. When the first total is
                                // zero or negative, the raw totals are copied unchanged.
                                if (sum_tc[h, 0] > 0)
                                {
                                    for (int jj = 0; jj < nexpc; jj++)
                                    {
                                        distc[h, jj] = (sum_tc[h, jj] / sum_tc[h, 0]);
                                    }
                                }
                                else
                                {
                                    for (int jj = 0; jj < nexpc; jj++)
                                    {
                                        distc[h, jj] = sum_tc[h, jj];
                                    }
                                }
                            }
                        }
                    }
                    // When there are several C blocks, a species marked 0 in isp for a block has
                    // all of its concentration rows in that block set to zero.
                    if (nexpc > 1)   //..For isp: The species not included must have all their entries in C equal to 0
                    {
                        for (int h = 0; h < nexpc; h++)
                        {
                            for (int kk = 0; kk < K; kk++)
                            {
                                if (isp[h, kk] == 0)
                                {
                                    for (int ll = S_iniN[h]; ll < S_finN[h]; ll++)
                                    {
                                        conc[ll, kk] = 0;
                                    }
                                }
                            }
                        }
                    }
                    // Unimodality works per block and per flagged species on a single column, so
                    // each profile is shaped independently within its own submatrix.
                    for (int h = 0; h < nexpc; h++)    //............Unimodality: C
                    {
                        int init1 = S_iniN[h];
                        int fin = S_finN[h];
                        Matrix CC = conc[init1, fin, 0, -1];
                        if (modC == 1 || modC == 3)
                        {
                            for (int k = 0; k < K; k++)
                            {
                                if (mod2[h, k] == 1)
                                {
                                    Matrix tmp_CC = CC[0, -1, k, k + 1];
                                    Constraints.Unimod((double[,])tmp_CC, mu, unimodcut);
                                    CC[0, -1, k, k + 1] = tmp_CC;
                                }
                            }
                        }
                        conc[init1, fin, 0, -1] = CC;
                    }
                    if (ind_closr.Length != 0)
                    {
                        // Equality mode rewrites every locked entry. Less-than mode lowers an
                        // entry only when it exceeds its csel bound and leaves smaller values
                        // alone.
                        if (csel_equ_leq == 0)
                        {
                            for (int i = 0; i < ki.Length; i++)
                            {
                                int iR = ki[i];
                                int iC = ki2[i];
                                conc[iR, iC] = csel[iR, iC];
                            }
                        }
                        if (csel_equ_leq == 1)
                        {
                            for (int i = 0; i < ki.Length; i++)
                            {
                                int iR = ki[i];
                                int iC = ki2[i];
                                if (conc[iR, iC] > csel[iR, iC])
                                {
                                    conc[iR, iC] = csel[iR, iC];
                                }
                            }
                        }
                    }
                    // Concentration closure runs when flagclos is 1 or 3, and only for blocks
                    // whose ki7 entry is 1 or 2.
                    if (ind_closc.Length != 0)
                    {
                        if (flagclos == 1 || flagclos == 3)
                        {
                            for (int h = 0; h < nexpc; h++)
                            {
                                int init1 = S_iniN[h];
                                int fin = S_finN[h];
                                if (ki7[h] == 1 || ki7[h] == 2)
                                {
                                    Matrix CC = conc[init1, fin, 0, -1];
                                    if (cv[h] == 0)
                                    {
                                        sv = new double[fin - init1];
                                        for (int i = 0; i < sv.Length; i++)
                                        {
                                            sv[i] = vclos1[i + init1, 0];
                                        }
                                    }
                                    if (ki7[h] == 2 && cb[h] == 0)
                                    {
                                        sv2 = new double[fin - init1];
                                        for (int i = 0; i < sv2.Length; i++)
                                        {
                                            sv2[i] = vclos2[i + init1, 0];
                                        }
                                    }
                                    // ref_list and k_pos are row h of Aclos and B, copied out so
                                    // that Closure gets the per-block settings as flat arrays.
                                    int[] ref_list = new int[Aclos.GetLength(1)];
                                    int[] k_pos = new int[B.GetLength(1)];
                                    for (int i = 0; i < ref_list.Length; i++)
                                        ref_list[i] = Aclos[h, i];
                                    for (int i = 0; i < k_pos.Length; i++)
                                        k_pos[i] = B[h, i];
                                    Constraints.Closure((double[,])CC, ki7[h], ref_list, ki6[h], cv[h], cb[h], k_pos, ki5[h], sv, sv2);
                                    conc[init1, fin, 0, -1] = CC;
                                }
                            }
                        }
                    }
                    // Without trilinearity, sum_tc and distc are rebuilt from scratch. Each total
                    // is the sum of column l of conc over the rows of block h, and the ratios
                    // follow the same rule as in the trilinear branch.
                    if (trilinearCS == 0 || iter == 0)
                    {
                        for (int l = 0; l < K; l++)
                        {
                            for (int h = 0; h < nexpc; h++)
                            {
                                sum_tc[l, h] = 0;
                                for (int k = 0; k < (S_finN[h] - S_iniN[h]); k++)
                                {
                                    sum_tc[l, h] = sum_tc[l, h] + (conc[k + S_iniN[h], l]);
                                }
                            }
                            if (sum_tc[l, 0] > 0)
                            {
                                for (int hh = 0; hh < nexpc; hh++)
                                {
                                    distc[l, hh] = (sum_tc[l, hh] / sum_tc[l, 0]);
                                }
                            }
                            else
                            {
                                for (int hh = 0; hh < nexpc; hh++)
                                {
                                    distc[l, hh] = (sum_tc[l, hh]);
                                }
                            }
                        }
                    }
                    // Q snapshots the totals of this pass; it is kept with the best iterate.
                    Q = sum_tc.Duplicate();
                    // S is solved from the fully constrained C, so every C constraint above shapes
                    // this least-squares step.
                    abss = (Matrix)Backslash(conc, D);   //% Calculation of S
                    if (shape_opt == 2 || shape_opt == 3)
                    {
                        for (int h = 0; h < nexpr; h++)
                        {
                            int init6 = C_iniM[h];
                            int fin6 = C_finM[h];
                            // Slocal holds the abss columns of S block h. It is constrained and
                            // then copied back column by column.
                            Matrix Slocal = abss[0, -1, init6, fin6];
                            if (cutnegval == 0)
                            {
                                for (int t = 0; t < K; t++)
                                {
                                    if (isp1[t, h] == 1)
                                    {
                                        for (int j = 0; j < fin6 - init6; j++)
                                        {
                                            if (Slocal[t, j] < 0)
                                            {
                                                Slocal[t, j] = 0;
                                            }
                                        }
                                    }
                                }
                            }
                            // Each data column i in the block is solved by NNLS against conc,
                            // giving K non-negative spectral values that fill column i - init6 of
                            // Slocal.
                            if (cutnegval == 1)
                            {
                                for (int i = init6; i < fin6; i++)
                                {
                                    Matrix result = Constraints.SCA_NNLS(conc, D[0, -1, i, i + 1]);
                                    for (int u1 = 0; u1 < Slocal.rows; u1++)
                                    {
                                        Slocal[u1, i - init6] = result[u1, 0];
                                    }
                                }
                            }
                            // The FNNLS path throws as soon as any column in the block has every
                            // species flagged in isp1.
                            if (cutnegval == 2)
                            {
                                // USE OF FAST NON NEGATIVE LEAST SQUARES FNNLS
                                for (int g = init6; g < fin6; g++)
                                {
                                    bool all_ones = true;
                                    for (int i = 0; i < isp1.GetLength(0); i++)
                                    {
                                        all_ones = all_ones && (isp1[i, h] == 1);
                                    }
                                    if (all_ones)
                                    {
                                        Console.Out.WriteLine("FNNLS not yet implemented");
                                        assert(false);
                                    }
                                }
                            }
                            for (int g = 0; g < abss.rows; g++)
                            {
                                for (int f = 0; f < fin6 - init6; f++)
                                {
                                    abss[g, f + init6] = Slocal[g, f];
                                }
                            }
                        }
                    }
                    // For spectral trilinearity, row k of abss is passed to Trilin as a column,
                    // together with the number of S blocks, and then transposed back into row k.
                    if (trilinearCS >= 1)   //.............Trilinearity: Option and parameter
                    {
                        if (trilinearC == 2 || trilinearC == 3)
                        {
                            for (int k = 0; k < K; k++)
                            {
                                if (final_Sshap[k] == 1)
                                {
                                    Matrix Ssecond = abss[k, k + 1, 0, -1];
                                    Ssecond = Matrix.Transpose(Ssecond);
                                    var tril = new Trilin(Ssecond, nexpr, trilinearCS);
                                    Ssecond = Matrix.Transpose(Ssecond);
                                    abss[k, k + 1, 0, -1] = Ssecond;
                                }
                            }
                        }
                    }
                    // Spectral unimodality transposes each flagged row into a column, so
                    // Constraints.Unimod always receives column profiles, the same orientation as
                    // the C case.
                    for (int h = 0; h < nexpr; h++)    //............Unimodality: S
                    {
                        int init6 = C_iniM[h];
                        int fin6 = C_finM[h];
                        Matrix Slocal = abss[0, -1, init6, fin6];
                        if (modC == 2 || modC == 3)
                        {
                            for (int k = 0; k < K; k++)
                            {
                                if (mod1[h, k] == 1)
                                {
                                    Matrix tmp = Slocal[k, k + 1, 0, -1];
                                    tmp = Matrix.Transpose(tmp);
                                    Constraints.Unimod((double[,])tmp, lambda, unimodcut);
                                    tmp = Matrix.Transpose(tmp);
                                    Slocal[k, k + 1, 0, -1] = tmp;
                                }
                            }
                        }
                        abss[0, -1, init6, fin6] = Slocal;
                    }
                    // Spectral selectivity mirrors the concentration case: exact overwrite in mode
                    // 0 and an upper-bound clamp in mode 1.
                    if (ind_shape.Length != 0)
                    {
                        if (ssel_equ_leq == 0)
                        {
                            for (int i = 0; i < ki3.Length; i++)
                            {
                                int iR = ki3[i];
                                int iC = ki4[i];
                                abss[iR, iC] = ssel[iR, iC];
                            }
                        }
                        if (ssel_equ_leq == 1)
                        {
                            for (int i = 0; i < ki3.Length; i++)
                            {
                                int iR = ki3[i];
                                int iC = ki4[i];
                                if (abss[iR, iC] > ssel[iR, iC])
                                {
                                    abss[iR, iC] = ssel[iR, iC];
                                }
                            }
                        }
                    }
                    if (ind_closc.Length != 0)
                    {
                        if (flagclos == 2 || flagclos == 3)
                        {
                            for (int h = 0; h < nexpr; h++)
                            {
                                int init6 = (C_iniM[h]);
                                int fin6 = (C_finM[h]);
                                Matrix Slocal = abss[0, -1, init6, fin6];
                                if (ki7[h] == 1 || ki7[h] == 2)
                                {
                                    if (cv[h] == 0)
                                    {
                                        sv = new double[fin6 - init6];
                                        for (int i = 0; i < sv.Length; i++)
                                        {
                                            sv[i] = vclos1[i + init6, 0];
                                        }
                                    }
                                    if (ki7[h] == 2 && cb[h] == 0)
                                    {
                                        sv2 = new double[fin6 - init6];
                                        for (int i = 0; i < sv2.Length; i++)
                                        {
                                            sv2[i] = vclos2[i + init6, 0];
                                        }
                                    }

                                    int[] ref_list = new int[Aclos.GetLength(1)];
                                    int[] k_pos = new int[B.GetLength(1)];
                                    for (int i = 0; i < ref_list.Length; i++)
                                        ref_list[i] = Aclos[h, i];
                                    for (int i = 0; i < k_pos.Length; i++)
                                        k_pos[i] = B[h, i];

                                    // Slocal is transposed so that Closure sees spectra as
                                    // columns, as it does for C, and is then transposed back
                                    // before the write-back.
                                    Slocal = (Matrix)NationalInstruments.Analysis.Math.LinearAlgebra.Transpose((double[,])Slocal);
                                    Constraints.Closure((double[,])Slocal, ki7[h], ref_list, ki6[h], cv[h], cb[h], k_pos, ki5[h], sv, sv2);
                                    Slocal = (Matrix)NationalInstruments.Analysis.Math.LinearAlgebra.Transpose((double[,])Slocal);
                                }
                                abss[0, -1, init6, fin6] = Slocal;
                            }
                        }
                    }
                    // Each spectrum is divided by its largest value, so a row with maximum 4 and
                    // entries {2, 4} becomes {0.5, 1}. A row whose maximum is zero yields NaN or
                    // infinities.
                    if (normflag == 1) // Scale each spectrum by its maximum
                    {
                        for (int kk = 0; kk < K; kk++)
                        {
                            double ms = double.NegativeInfinity;
                            for (int ll = 0; ll < abss.cols; ll++)
                            {
                                if (abss[kk, ll] > ms)
                                {
                                    ms = abss[kk, ll];
                                }
                            }
                            for (int mm = 0; mm < abss.cols; mm++)
                            {
                                abss[kk, mm] = abss[kk, mm] / ms;
                            }
                        }

                    }
                    // Normv2 rescales each spectrum to unit Euclidean length in place.
                    if (normflag == 2)
                    {
                        Normv2(abss);
                    }
                    // RR is the reconstruction. XX is the residual against the PCA-reduced D and
                    // XS is the residual against the original data.
                    RR = conc * abss; //% Reconstruction of data matrix
                    XX = D - RR;
                    XS = X_shown - RR;
                    residualD2 = 0; residualQ2 = 0;
                    // Calculate the fitting error (e.g. standard deviation of residuals between reconstructed and data)

                    for (int j = 0; j < XX.rows; j++)
                    {
                        for (int k = 0; k < XX.cols; k++)
                        {
                            residualD2 += XX[j, k] * XX[j, k];
                            residualQ2 += XS[j, k] * XS[j, k];
                        }
                    }
                    // Both residuals are root-mean-square values over the M * N entries: a sum of
                    // squares of 2.0 over 100 x 200 entries gives sqrt(0.0001) = 0.01.
                    residualD = System.Math.Sqrt(residualD2 / (M * N));
                    residualQ = System.Math.Sqrt(residualQ2 / (M * N));
                    // check is the relative gain over the best RMS so far: best 0.050 and current
                    // 0.049 give about +0.0204. A non-positive check increments checkc and a
                    // positive one resets it. A perfect fit (residualD of 0) makes check infinite
                    // or NaN, so neither stopping test fires and the loop runs to nit.
                    double check = (scale_axis - residualD) / residualD;
                    if (check < 0)
                    {
                        checkc = checkc + 1;
                    }
                    else
                    {
                        checkc = 0;
                    }

                    // xres[0] is the residual as a percentage of the reduced data's norm and
                    // xres[1] the residual against the original data's norm: a residual sum of
                    // squares of 0.04 over a data sum of 100 gives 2%.
                    xres = new double[2];
                    xres[0] = System.Math.Sqrt(residualD2 / residualQ2_1) * 100.0;
                    xres[1] = System.Math.Sqrt(residualQ2 / residualD2_1) * 100.0;

                    modresidual = (residualD2_1 - residualQ2) / residualD2_1;
                    // Only improving iterations, plus the first, update scale_axis and the best
                    // snapshot, so later worse iterates never replace the stored result.
                    if ((check > 0) || iter == 1)
                    {
                        scale_axis = residualD;
                        final_conc = conc.Duplicate();
                        final_abss = abss.Duplicate();
                        final_fitres = (double[])xres.Clone();
                        final_XX = XX.Duplicate();
                        final_sum_tc = Matrix.Transpose(distc);
                        final_Q = Q.Duplicate();
                    }
                    // The stop uses the absolute value of check, so a small worsening within
                    // tolsigma also counts as convergence. checkc above 20 means 21 consecutive
                    // non-improving passes.
                    bool converged = System.Math.Abs(check) < tolsigma;
                    bool diverging = checkc > 20;
                    if (converged | diverging)
                    {
                        break;
                    }
                }
                // The best snapshot replaces the last iterate, so conc and abss end as the
                // lowest-residual pair rather than the final pass.
                if ((object)final_conc != null)
                {
                    conc = final_conc;
                    abss = final_abss;
                }
                // PRINT OUT
                print(NationalInstruments.Analysis.Math.LinearAlgebra.Transpose((double[,])final_sum_tc));
            }

        /// <summary>
        /// Writes a matrix row by row to the console, with a tab after every value and a newline
        /// after every row.
        /// </summary>
        public static void print(double[,] input)
        {
            for (int i = 0; i < input.GetLength(0); i++)
            {
                for (int j = 0; j < input.GetLength(1); j++)
                {
                    Console.Out.Write(input[i, j] + "\t");
                }
                Console.Out.WriteLine();
            }
        }

		/// <summary>
		/// Returns an r x c int array with every cell set to val; zero sizes give an empty array.
		/// </summary>
		public static int[,] FillI(int r, int c, int val)
		{
			int[,] ret = new int[r, c];
			for (int i = 0; i < r; i++)
			{
				for (int j = 0; j < c; j++)
				{
					ret[i, j] = val;
				}
			}
			return ret;
		}
        /// <summary>
        /// Double counterpart of FillI, used here to seed sum_tc with ones.
        /// </summary>
        public static double[,] Fill(int r, int c, double val)
        {
            double[,] ret = new double[r, c];
            for (int i = 0; i < r; i++)
            {
                for (int j = 0; j < c; j++)
                {
                    ret[i, j] = val;
                }
            }
            return ret;
        }

        /// <summary>
        /// Splits one console line on commas and parses each piece. Surrounding spaces are accepted
        /// by int.Parse, but an empty piece or a non-integer throws FormatException.
        /// </summary>
        public static int[] getInputArray()
        {
            var entries = Console.In.ReadLine().Split(',');
            int[] koMatrix = new int[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                koMatrix[i] = int.Parse(entries[i]);
            }
            return koMatrix;
        }

		/// <summary>
		/// Returns every index at which src equals val, in ascending order, or an empty array if
		/// there is none; for example Find({1, 3, 4}, 3) returns {1}.
		/// </summary>
		public static int[] Find(int[] src, int val)
		{
			var vals = new List<int>();
			for (int i = 0; i < src.Length; i++)
			{
				if (val == src[i])
				{
					vals.Add(i);
				}
			}
			return vals.ToArray();
		}

		/// <summary>
		/// Returns the row index of every entry that is nonzero, not NaN and not infinite, once per
		/// such entry and in row-major order. A matrix with nonzero entries at (2, 0) and (5, 1)
		/// gives {2, 5}.
		/// </summary>
		public static int[] FindR(double[,] src)
		{
			var vals = new List<int>();
			for (int i = 0; i < src.GetLength(0); i++)
			{
				for (int j = 0; j < src.GetLength(1); j++)
				{
					if (src[i, j] != 0 && !Double.IsNaN(src[i, j]) && !Double.IsInfinity(src[i, j]))
					{
						vals.Add(i);
					}
				}
			}
			return vals.ToArray();
		}

		/// <summary>
		/// Returns the matching column indices in the same row-major order as FindR, so the same
		/// example gives {0, 1} and the two arrays pair up entry by entry.
		/// </summary>
		public static int[] FindC(double[,] src)
		{
			var vals = new List<int>();
			for (int i = 0; i < src.GetLength(0); i++)
			{
				for (int j = 0; j < src.GetLength(1); j++)
				{
					if (src[i, j] != 0 && !Double.IsNaN(src[i, j]) && !Double.IsInfinity(src[i, j]))
					{
						vals.Add(j);
					}
				}
			}
			return vals.ToArray();
		}

		/// <summary>
		/// Least-squares solve of a * X = b through the pseudo-inverse, which also gives a result
		/// when a is rank-deficient or not square.
		/// </summary>
		public double[,] Backslash(Matrix a, Matrix b)
		{
			return NationalInstruments.Analysis.Math
				.LinearAlgebra.Multiply(
					NationalInstruments.Analysis.Math.
					LinearAlgebra.PseudoInverse((double[,])a, EPSILON), (double[,])b);
		}

		/// <summary>
		/// Least-squares solve of X * b = a, computed as a times the pseudo-inverse of b.
		/// </summary>
		public double[,] Slash(Matrix a, Matrix b)
		{
			return NationalInstruments.Analysis.Math
				.LinearAlgebra.Multiply((double[,])a, NationalInstruments.Analysis.Math.
					LinearAlgebra.PseudoInverse((double[,])b, EPSILON));
		}

		/// <summary>
		/// Normalizes each row of the matrix to unit length.
		/// </summary>
		/// <param name="s">Matrix normalized in place.</param>
		public static void Normv2(Matrix s)
		{
			// Works on rows, so in this file each spectrum of abss is normalized on its own.
			int rows = s.rows;
			int cols = s.cols;
			for (int j = 0; j < rows; j++)
			{
				double accum = 0.0;
				for (int k = 0; k < cols; k++)
				{
					accum += s[j, k] * s[j, k];
				}
				// A row of all zeros gives a norm of 0, so its entries become NaN after the
				// division.
				accum = System.Math.Sqrt(accum);
				for (int l = 0; l < cols; l++)
				{
					s[j, l] = (s[j, l] / accum);
				}
			}
		}
	}
}
