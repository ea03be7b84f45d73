/*
 * Tests the nortenia.Factories types. Ioc registers types by interface and by name. Singleton
 * holds one instance per type. FactoryResolvedByNamespace picks a concrete class from the
 * namespace of a marker type. Jober runs queued delegates on a background thread. Jober._Jobs is a
 * static queue shared by every Jober, so the Jober tests clear or drain it and rely on tests
 * running one at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using nortenia.Factories;
using nortenia.Factories.Facades;
using Xunit;

// Mono can crash when several tests load assemblies at once; the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nortenia.Tests
{
    /// <summary>
    /// Circle sits in nortenia.Tests, while Square sits in Shapes beside Marker, so a lookup
    /// anchored on Marker can only find Square.
    /// </summary>
    public interface IShape { }
    public abstract class Shape : IShape { }
    public class Circle : Shape { }
    /// <summary>
    /// Counter is concrete with a public parameterless constructor, so Singleton can create it;
    /// abstract Shape cannot be created.
    /// </summary>
    public class Counter { public int Value; }

    namespace Shapes
    {
        public class Marker { }
        public class Square : Shape { }
    }

    public class FactoriesTests
    {
        [Fact]
        public void IocRegistersReplacesAndCreatesWithAndWithoutContext()
        {
            var ioc = new Ioc();
            // Registering IShape again without a name does not override Circle: the unnamed lookup
            // below still returns Circle. The "square" name is a separate registration.
            ioc.RegisterType(typeof(IShape), typeof(Circle));
            ioc.RegisterType("square", typeof(IShape), typeof(Shapes.Square));
            ioc.RegisterType(typeof(IShape), typeof(Shapes.Square));

            Assert.IsType<Circle>(ioc.GetInstanceOfType<IShape>(typeof(IShape)));
            Assert.IsType<Shapes.Square>(ioc.GetInstanceOfType<IShape>("square", typeof(IShape)));

            // ReplaceType, unlike a second RegisterType, does change the unnamed mapping.
            ioc.ReplaceType(typeof(IShape), typeof(Shapes.Square));
            Assert.Equal(typeof(Shapes.Square), ioc.GetType(typeof(IShape)));
            // Replacing under a name that was never registered throws instead of adding it.
            Assert.Throws<Exception>(() => ioc.ReplaceType("round", typeof(IShape), typeof(Circle)));
        }

        [Fact]
        public void SingletonKeepsOneInstanceUntilReplaced()
        {
            // Singleton<Counter> is static per closed type, so the instance set here stays in
            // place for the rest of the process.
            var first = Singleton<Counter>.GetInstance();
            Assert.Same(first, Singleton<Counter>.GetInstance());

            var other = new Counter();
            Singleton<Counter>.SetInstance(other);
            Assert.Same(other, Singleton<Counter>.GetInstance());
            // Shape is abstract, so GetInstance has nothing to create and throws.
            Assert.Throws<Exception>(() => Singleton<Shape>.GetInstance());
        }

        [Fact]
        public void FactoryResolvedByNamespacePicksTheSubclassUnderTheMarker()
        {
            // Only the library's Factory builds one; its constructor is internal.
            var factory = (FactoryResolvedByNamespace)Activator.CreateInstance(typeof(FactoryResolvedByNamespace), true);
            // The marker type gives the namespace in which to search.
            factory.AddAssemblies(typeof(Shapes.Marker));

            Assert.IsType<Shapes.Square>(factory.GetInstanceOf<Shape>());
            // No class in the marker's namespace derives from Counter, so the result is null.
            Assert.Null(factory.GetInstanceOf<Counter>());
            // Adding the same marker a second time throws.
            Assert.Throws<Exception>(() => factory.AddAssemblies(typeof(Shapes.Marker)));
        }

        [Fact]
        public void FactoryResolvedByNamespacePicksTheClassImplementingTheInterface()
        {
            var factory = (FactoryResolvedByNamespace)Activator.CreateInstance(typeof(FactoryResolvedByNamespace), true);
            factory.AddAssemblies(typeof(Shapes.Marker));
            // An interface request resolves to the class in that namespace that implements it.
            Assert.IsType<Shapes.Square>(factory.GetInstanceOf<IShape>());
        }

        [Fact]
        public void JoberRunsQueuedJobsInOrderOnItsThreadUntilStopped()
        {
            var jober = new Jober();
            var done = new List<int>();
            int thread = 0;
            jober.Add(() => done.Add(1));
            jober.Add(() => { done.Add(2); thread = Thread.CurrentThread.ManagedThreadId; });

            // With autostop, Stop is queued after the jobs already there.
            jober.Start(true);
            // Waits up to 5000 ms for the loop to stop. Because Stop was queued behind them, jobs
            // 1 and 2 must have run first.
            Assert.True(SpinWait.SpinUntil(() => !jober.IsActif, 5000));
            // Job 3 arrives after the stop, stays in the shared queue and never runs during the
            // one-second sleep. It is cleared at the end so the next test starts with an empty
            // queue.
            jober.Add(() => done.Add(3));
            Thread.Sleep(1000);

            Assert.Equal(new[] { 1, 2 }, done);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, thread);
            Jober._Jobs.Clear();
        }

        [Fact]
        public void JoberRestartedWhileItsLoopSleepsRunsJobsOnOneThread()
        {
            var jober = new Jober();
            var threads = new HashSet<int>();
            int runs = 0;
            // Stopping and restarting quickly while the loop is idle must not leave two loops
            // running: the set of thread ids from six jobs must end with one entry.
            jober.Start(false);
            Thread.Sleep(100);
            jober.Stop();
            jober.Start(false);
            for (int i = 0; i < 6; i++)
                jober.Add(() => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); Interlocked.Increment(ref runs); });

            Assert.True(SpinWait.SpinUntil(() => runs == 6, 10000));
            jober.Stop();
            Assert.Single(threads);
        }

        [Fact]
        public void TwoJobersSharingTheQueueBothGoOnAfterItsLastJobIsTaken()
        {
            var first = new Jober();
            var second = new Jober();
            var failedOn = new List<string>();
            first.OnError += (s, e) => { lock (failedOn) failedOn.Add("first"); };
            second.OnError += (s, e) => { lock (failedOn) failedOn.Add("second"); };
            int runs = 0;
            // Holding the shared queue's lock keeps both started loops from taking the job until
            // the sleep ends. Only one takes it, so runs ends at 1. The six throwing jobs must
            // then raise OnError on both instances, which shows neither loop stopped after losing
            // the race.
            lock (Jober._Jobs)
            {
                first.Start(false);
                second.Start(false);
                Jober._Jobs.Enqueue(() => Interlocked.Increment(ref runs));
                // Both loops see the job and wait for the queue.
                Thread.Sleep(1500);
            }
            Thread.Sleep(500);
            for (int i = 0; i < 6; i++)
                first.Add(() => { throw new InvalidOperationException(); });

            // Waits until all six failures are recorded, whichever jober handled each.
            Assert.True(SpinWait.SpinUntil(() => { lock (failedOn) return failedOn.Count == 6; }, 10000));
            first.Stop();
            second.Stop();
            Assert.Equal(1, runs);
            Assert.Contains("first", failedOn);
            Assert.Contains("second", failedOn);
        }
    }
}
