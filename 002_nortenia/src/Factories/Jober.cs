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
        private static Queue<Action> _Jobs = new Queue<Action>();

        public event EventHandler<ExceptionEventArgs> OnError;

        public void Start(bool autostop)
        {
            if (IsActif) return;
            _notexit = true;
            var thread = new Thread(Loop);
            // possibilité d'arrêter l'automate si plus de tache à effectuer
            if (autostop && _Jobs.Count > 0) Add(new Action(Stop));
            thread.Start();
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
            while (_notexit)
            {
                // ensure there are works
                if (_Jobs.Count > 0 && !_inJob)
                {
                    Action _action;
                    // Get next actions
                    lock (_Jobs)
                    {
                        _action = _Jobs.Dequeue();
                    }
                    // process work in a safe way
                    // command pattern which mustn't be in error ! why we need the catch
                    try
                    {
                        _action.DynamicInvoke();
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
                            if (evtArgs.Clear) _Jobs.Clear();
                            if (evtArgs.Break) _notexit = false;
                        }
                    }
                }
                // Free thread
                Thread.Sleep(400);
            }
            // Subscribers are detached when the loop ends, so after a restart the handlers must be
            // attached again.
            OnError = null;
        }
    }
}
