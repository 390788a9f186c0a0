/*
 * Drives Form1 through its buttons and checks what it writes to the console. Each test redirects
 * console output into a shared buffer, shows a form, clicks buttons by control name, then polls
 * the buffer for lines starting with "ThreadID:". Since those lines come from worker threads,
 * waits and sleeps give them time to appear before the asserts run.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ThreadDemo.Tests
{
    public class Form1Tests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter writer;

        public Form1Tests()
        {
            // The synchronized wrapper lets worker threads write at the same time without
            // corrupting the buffer.
            writer = TextWriter.Synchronized(output);
        }

        private Form1 ShowForm()
        {
            // Console output is redirected before the form is built, so anything the form or its
            // threads write lands in this test's buffer.
            Console.SetOut(writer);
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        private void Click(Form1 form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }

        private string Text()
        {
            // The lock is taken while the buffer is read because worker threads may still be
            // writing to it.
            lock (writer)
            {
                return output.ToString();
            }
        }

        private string[] Results()
        {
            return Text().Split('\n').Where(l => l.StartsWith("ThreadID:")).ToArray();
        }

        private void WaitForResults(int count)
        {
            // Polls at most 100 times, 100 ms apart, so about 10 seconds at most, and returns
            // early once enough lines exist; on timeout it returns quietly and the assert reports
            // the shortfall.
            for (int i = 0; i < 100 && Results().Length < count; i++)
                Thread.Sleep(100);
        }

        [Fact]
        public void StartComputesEachExpressionOnce()
        {
            Form1 form = ShowForm();
            Click(form, "button1");
            WaitForResults(14);
            // The extra pause after 14 results leaves time for any duplicate line to show up
            // before counting; for b = 14 the expected line ends "  1 + 14 = 15".
            Thread.Sleep(1500);
            string[] results = Results();
            Assert.Equal(14, results.Length);
            for (int b = 1; b <= 14; b++)
                Assert.Single(results, l => l.EndsWith(string.Format("  1 + {0} = {1}", b, 1 + b)));
        }

        [Fact]
        public void AddWhileRunningComputesTheNewExpression()
        {
            Form1 form = ShowForm();
            Click(form, "button1");
            Click(form, "button3");
            WaitForResults(15);
            Assert.Single(Results(), l => l.EndsWith("  2 + 1 = 3"));
        }

        [Fact]
        public void StopEndsTheThreads()
        {
            Form1 form = ShowForm();
            Click(form, "button1");
            Thread.Sleep(1500);
            Click(form, "button2");
            int count = Results().Length;
            Thread.Sleep(2500);
            Assert.Contains("测试暂停", Text());
            // A count from 1 to 13 shows the stop came partway through the run, and an unchanged
            // count 2.5 s later shows no more results followed.
            Assert.InRange(count, 1, 13);
            Assert.Equal(count, Results().Length);
        }
    }
}
