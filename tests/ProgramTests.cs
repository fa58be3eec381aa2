/*
 * Checks the entry point's single-instance guard and the model-name predicates. The first test
 * holds the named mutex itself, so Main should find it taken and return without opening any form
 * or message box. Dialogs closes anything that does appear and records it in Texts, so the test
 * fails instead of blocking. The assembly attribute runs test classes one at a time, which matters
 * because they share printer settings, Application.OpenForms and this mutex.
 */
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TSP100III_NetworkConfiguration.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void SecondCopyLeavesMainWithoutAWindow()
        {
            bool created;
            // created is true only if this call made the mutex; if another copy already holds it,
            // the test cannot play the second copy, and the assert stops it.
            using (Mutex mutex = new Mutex(true, "TSP100III_NetworkConfiguration", out created))
            using (Dialogs dialogs = new Dialogs(form => false))
            {
                Assert.True(created);
                // Main is not public, so it is found by name and invoked through reflection.
                MethodInfo main = typeof(Form1).Assembly.GetType("TSP100III_NetworkConfiguration.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

                main.Invoke(null, null);

                Assert.Empty(dialogs.Texts);
                Assert.Empty(Application.OpenForms);
                // The mutex was created owned by this thread, so it is released before it is
                // disposed.
                mutex.ReleaseMutex();
            }
        }

        [Fact]
        public void ModelChecksMatchBroadAndNarrowNames()
        {
            Assert.True(Program.IsTSP113("TSP113 (STR_T-001)"));
            Assert.True(Program.IsTSP113LAN("TSP113 (STR_T-001)"));
            // A TSP113GT name passes the broad TSP113 check but not the LAN one.
            Assert.False(Program.IsTSP113LAN("TSP113GT (STR_T-001)"));

            // The broad check also accepts the III models that the narrow ones tell apart.
            Assert.True(Program.IsTSP143("TSP143IIIW (STR_T-001)"));
            Assert.True(Program.IsTSP143LAN("TSP143 (STR_T-001)"));
            Assert.False(Program.IsTSP143LAN("TSP143IIIW (STR_T-001)"));
            Assert.True(Program.IsTSP143IIIW("TSP143IIIW (STR_T-001)"));
            Assert.False(Program.IsTSP143IIIW("TSP143IIILAN (STR_T-001)"));
            Assert.True(Program.IsTSP143IIILAN("TSP143IIILAN (STR_T-001)"));
            Assert.False(Program.IsTSP143IIILAN("TSP143IIIW (STR_T-001)"));
            Assert.False(Program.IsTSP113("TSP143 (STR_T-001)"));

            // A Bluetooth port name counts as the Bluetooth model without its model code.
            Assert.True(Program.IsTSP143IIIBI("Standard Serial over Bluetooth Port (COM5)"));
            Assert.True(Program.IsTSP143IIIBI("TSP143IIIBI"));
            Assert.False(Program.IsTSP143IIIBI("TSP143IIIW (STR_T-001)"));
        }
    }
}
