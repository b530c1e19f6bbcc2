/*
 * Base for strategies that build initial weights from an iteration's settings.
 */
using System.Windows;
using MathNet.Numerics.LinearAlgebra;

namespace ESNWinFormsRP
{
    public abstract class Initialization
    {
        public abstract InitResults Initialize(BasicIteration it);
    }
}
