using System;
using System.Collections.Generic;
using System.Threading;

namespace nortenia.Factories
{
    /// <summary>
    /// A single background thread that runs queued actions one at a time, checking the queue every
    /// 400 ms.
    /// </summary>
    public class Jober
    {
        private bool _notexit = false;
        private bool _inJob = false;
        /// <summary>
        /// The queue is static, so every Jober instance shares the same jobs, while each instance
        /// has its own flags and thread.
        /// </summary>
        public static Queue<Action> _Jobs = new Queue<Action>();
        private System.Windows.Threading.Dispatcher _dispatcher;
        private bool _close = false;
        private Thread _thread;

        public event EventHandler<ExceptionEventArgs> OnError;

        /// <summary>
        /// Starts the loop; each job then runs on the given dispatcher.
        /// </summary>
        public void Start(System.Windows.Threading.Dispatcher dispatcher, bool autostop)
        {
            _dispatcher = dispatcher;
            Start(autostop);
        }

        public void Start(bool autostop)
        {
            _close = false;
            if (IsActif) return;
            _notexit = true;
            // A loop of an earlier Start that is still sleeping sees it is no longer the current
            // thread and ends, so one loop runs at a time.
            _thread = new Thread(Loop);
            // possibilité d'arrêter l'automate si plus de tache à effectuer
            if (autostop && _Jobs.Count > 0) Add(new Action(AutoStop));
            _thread.Start();
        }

        /// <summary>
        /// Ordonne l'arrêt de l'automate.
        /// Start est nécessaire pour redémarrer l'automate. 
        /// </summary>
        public void Stop()
        {
            _notexit = false;
        }

        /// <summary>
        /// Stops once the queue is empty; jobs queued behind it run first.
        /// </summary>
        private void AutoStop()
        {
            if (_Jobs.Count == 0) Stop(); else Add(new Action(AutoStop));
        }

        /// <summary>
        /// Set when the owner closes: it stops the loop, and the loop is not restarted until Start.
        /// </summary>
        public bool Close
        {
            get { return _close; }
            set
            {
                _close = value;
                if (value) Stop();
            }
        }

        /// <summary>
        /// Si l'automate tourne, cela renvoit true
        /// </summary>
        public bool IsActif
        {
            get
            {
                return _notexit;
            }
        }

        public void Add(Action action)
        {
            lock (_Jobs)
            {
                _Jobs.Enqueue(action);
            }
        }

        private void Loop()
        {
            while (_notexit && _thread == Thread.CurrentThread)
            {
                // ensure there are works
                if (_Jobs.Count > 0 && !_inJob)
                {
                    Action _action;
                    // Get next actions
                    lock (_Jobs)
                    {
                        // Another Jober shares the queue and may have taken its last job since the
                        // count was read.
                        if (_Jobs.Count == 0) continue;
                        _action = _Jobs.Dequeue();
                    }
                    _inJob = true;
                    // process work in a safe way
                    // command pattern which mustn't be in error ! why we need the catch
                    try
                    {
                        // Invoke(Delegate, params object[]) (Mono's WindowsBase has no Invoke(Action))
                        // raises a job's exception on the dispatcher's thread, so the job keeps it for
                        // this catch.
                        Exception error = null;
                        Action job = () => { try { _action(); } catch (Exception ex) { error = ex; } };
                        if (_dispatcher != null) _dispatcher.Invoke((Delegate)job);
                        else job();
                        if (error != null) throw error;
                    }
                    catch (Exception ex)
                    {
                        // Without a subscriber the exception is dropped and the loop carries on. A
                        // subscriber can empty the queue or stop the loop through the event
                        // arguments.
                        if (OnError != null)
                        {
                            var evtArgs = new ExceptionEventArgs { Exception = ex };// ne doit pas remonter d'exception à heberger
                            OnError(null, evtArgs);
                            if (evtArgs.Clear) lock (_Jobs) _Jobs.Clear();
                            if (evtArgs.Break) _notexit = false;
                        }
                    }
                    _inJob = false;
                }
                // Free thread
                Thread.Sleep(400);
            }
            // Subscribers are detached when the loop ends, so after a restart the handlers must be
            // attached again; a loop replaced by a new Start leaves them to the new one.
            if (_thread == Thread.CurrentThread) OnError = null;
        }
    }
}
