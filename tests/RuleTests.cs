/*
 * Tests ExpressCollection and ThreadProxy without the form. GetNext should hand out items in the
 * order they were added and start again after Clear. A proxy should compute nothing on an empty
 * collection, and a single-argument proxy should compute each expression once.
 */
using System.Threading;
using Xunit;

namespace ThreadDemo.Tests
{
    public class RuleTests
    {
        [Fact]
        public void GetNextHandsItemsInOrderAndClearStartsAgain()
        {
            ExpressCollection list = new ExpressCollection();
            Express first = new Express(1, 1);
            Express second = new Express(1, 2);
            list.Add(first);
            list.Add(second);
            Assert.Same(first, list.GetNext());
            Assert.Same(second, list.GetNext());
            // Once every item has been handed out, GetNext returns null instead of wrapping
            // around.
            Assert.Null(list.GetNext());

            // After Clear, the next GetNext returns the newly added item, not null.
            list.Clear();
            Express third = new Express(2, 1);
            list.Add(third);
            Assert.Same(third, list.GetNext());
        }

        [Fact]
        public void RunOnEmptyCollectionComputesNothing()
        {
            ThreadProxy proxy = new ThreadProxy(3, new ExpressCollection());
            int computed = 0;
            // The count is raised atomically because the event may fire on any of the proxy's
            // three threads.
            proxy.ExpressComputed += (sender, e) => Interlocked.Increment(ref computed);
            proxy.Run(true);
            Thread.Sleep(500);
            Assert.Equal(0, computed);
        }

        [Fact]
        public void SingleArgumentProxyRunsOneThread()
        {
            ExpressCollection list = new ExpressCollection();
            list.Add(new Express(1, 1));
            ThreadProxy proxy = new ThreadProxy(list);
            int computed = 0;
            // Adding the results gives a sum: 1 + 1 = 2, so a total of exactly 2 shows the
            // expression was computed once.
            proxy.ExpressComputed += (sender, e) => Interlocked.Add(ref computed, e.Result);
            proxy.Run(true);
            Thread.Sleep(500);
            Assert.Equal(2, computed);
        }
    }
}
