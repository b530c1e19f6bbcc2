/*
 * Bundles the matrices read from a trained-network file with one ErrorInfo per matrix; an
 * ErrorInfo whose line is -1 means that matrix was read without error.
 */
namespace ESNWinFormsRP
{
    public class LearnedData
    {
        public TrainResults trainresults { get; set; }
        public InitResults initresults { get; set; }

        public ErrorInfo errWin { get; set; }

        public ErrorInfo errx { get; set; }

        public ErrorInfo errW { get; set; }

        public ErrorInfo errWout { get; set; }

        public LearnedData(TrainResults tr, InitResults ir, ErrorInfo errWin, ErrorInfo errx, ErrorInfo errW, ErrorInfo errWout)
        {
            this.trainresults = tr;
            this.initresults = ir;
            this.errWin = errWin;
            this.errx = errx;
            this.errW = errW;
            this.errWout = errWout;
        }
    }
}
