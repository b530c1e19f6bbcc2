/*
 * Base for trainers that drive the reservoir and return fitted results.
 */
using MathNet.Numerics.LinearAlgebra;


namespace ESNWinFormsRP
{
    public abstract class Training
    {


        public abstract TrainResults Train(Matrix<double> Win, Matrix<double> W, Matrix<double> Wfb, Iteration it, CreateNewESNForm mainForm);

    }
}
