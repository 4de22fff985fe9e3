/*
 * 履歴データ読込処理スレッド
 */

namespace GarlaVo
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    /// <summary>
    /// Runs a background loop that reloads log data into the graph, polling about once a second for
    /// a request.
    /// </summary>
    class ThreadReadLogData
    {
        private Graph _myGraph;
        public Thread _threadReadLog;
        private bool readlog_bAbort;
        public ThreadReadLogData(Graph _myGraph)
        {
            this._myGraph = _myGraph;
            this.readlog_bAbort = false;
            // The thread is created here but only started by ProcStart. As a background thread, it
            // does not keep the process alive on exit.
            this._threadReadLog = new Thread(ThreadReadLogMethod);
            this._threadReadLog.IsBackground = true;
        }

        public void ProcStart()
        {
            this._threadReadLog.Start();
            // The reload flag is raised after starting, so the first load happens on the first
            // one-second pass that sees it.
            this._myGraph.flgFileReload = true ;
        }
        public void ProcEnd()
        {
            this._threadReadLog.Abort();
            // Once the field is cleared, calling ProcStart or ProcEnd again on this instance
            // throws a NullReferenceException.
            this._threadReadLog = null;
        }

        private void ThreadReadLogMethod()
        {

            while (readlog_bAbort == false)
            {
                if (_myGraph.chart_dis == true)
                {
                    if (_myGraph.flgFileReload)
                    {
                        if (_myGraph.flgFileLoading == false)
                        {
                            // The flag is cleared before reading, so a reload requested while
                            // readlogdata runs is picked up on a later pass.
                            _myGraph.flgFileReload = false;
                            _myGraph.readlogdata();
                        }
                        else
                        {
                            Console.WriteLine("flgFileLoading 2重");
                        }


                    }

                }
                else
                {
                    _myGraph.run_restartflg = true;
                }
                Thread.Sleep(1000);                         // thread wait process.
                Application.DoEvents();
            }
        }
    }
}
