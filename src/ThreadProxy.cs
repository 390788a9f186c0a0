/*
 * Runs a fixed number of background threads that pull Express items from a shared collection, add
 * A and B, and raise ExpressComputed with each sum. Run starts the threads, and Stop and Dispose
 * clear the run flag that every worker loop checks. A worker also ends when the collection hands
 * back null.
 */
using System;
using System.Threading;
namespace ThreadDemo
{
    public class ThreadProxy:IDisposable
    {
        private ExpressCollection _list;
        private int _threadCount = 1;
        private Thread[] _threads=null;
        private bool _isRun = false;

        
        public ThreadProxy(ExpressCollection list)
        {
            this._list = list;
            _threads = new Thread[_threadCount];
        }
        /// <summary>
        /// Chains to the one-argument constructor for the list, then replaces its one-slot array
        /// with one sized for threadCount.
        /// </summary>
        public ThreadProxy(int threadCount, ExpressCollection list) : this(list)
        {
            _threadCount = threadCount;
            _threads = new Thread[_threadCount];
        }
        /// <summary>
        /// True clears the run flag first, so a new set of threads starts even during a run. In
        /// either case nothing starts when the list is null or empty.
        /// </summary>
        public void Run(bool restart)
        {
         
            if (restart)
                _isRun = false;
            if (!_isRun && _list != null && _list.Count>0)
            {
                _isRun = true;
               
                for (int i = 0; i < _threadCount; i++)
                {
                    _threads[i] = new Thread(ThreadInvoke);
                    _threads[i].IsBackground = true;
                    _threads[i].Start();

                }
            }
        }

        public void Stop()
        {
            _isRun = false;
        }

        private void ThreadInvoke()
        {
            try
            {
                // The flag is checked only between items, so after Stop a worker finishes its
                // current sleep before it leaves.
                while (_isRun)
                {
                    
                    Express item = _list.GetNext();

                    if(item != null)
                    {
                        int result = item.A + item.B;
                        OnExpressComputed(result, item);
                        // Paces each worker at one item per second. With three workers and
                        // fourteen items, the last sums appear in the fifth round, about four
                        // seconds after the first.
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
               
                Thread.ResetAbort();

            }
            catch (Exception)
            {
           }
        }

        public event EventHandler<ExpressComputedEventArgs> ExpressComputed;
        
        protected virtual void OnExpressComputed(int result, Express express)
        {
            if (this.ExpressComputed != null)
            {
                this.ExpressComputed(this, new ExpressComputedEventArgs(result, express));
            }
        }

        public void Dispose()
        {
            this._isRun = false;
            if (this._threads != null)
            {
                _threads = null;
            }
        }
    }

    public class ExpressComputedEventArgs : EventArgs
    {

        private int result;
        private Express express;

        public int Result
        {
            get { return result; }
            set { result = value; }
        }

        public ExpressComputedEventArgs(int result,Express express)
        {
            this.result = result;
            this.express = express;
        }


        public Express Express
        {
            get { return express; }
            set { express = value; }
        }
    }
}
