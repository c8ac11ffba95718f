/*
 * Tests ConfigMonitor, which reads files from ProductPaths.ConfigPath and passes their content to
 * ConfigChangedEventHandler callbacks. GetConfig returns empty text for an empty or missing name
 * instead of throwing. AddConfigMonitor calls a new handler at once with the current content and
 * again after each change, until RemoveConfigMonitor drops it. Changes arrive later on their own,
 * so the test polls with Retry.RetryUntilSuccessOrTimeout.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DALVERA.Common.AppConfig;
using DALVERA.Common.Helper;
using Xunit;

namespace DALVERA.Common.Tests
{
    public class ConfigMonitorTests
    {
        [Fact]
        public void GetConfig_ReadsFileFromConfigPath()
        {
            File.WriteAllText(Path.Combine(ProductPaths.ConfigPath, "read-test.json"), "{ \"a\": 1 }");

            Assert.Equal("{ \"a\": 1 }", ConfigMonitor.GetConfig("read-test.json"));
            Assert.Equal("", ConfigMonitor.GetConfig(""));
            Assert.Equal("", ConfigMonitor.GetConfig("missing.json"));
        }

        [Fact]
        public void AddConfigMonitor_DeliversCurrentAndChangedContent_UntilRemoved()
        {
            string file = Path.Combine(ProductPaths.ConfigPath, "monitor-test.json");
            var removed = new ConcurrentQueue<string>();
            var kept = new ConcurrentQueue<string>();
            ConfigChangedEventHandler removedHandler = (sender, e) => removed.Enqueue(e.data);
            ConfigChangedEventHandler keptHandler = (sender, e) => kept.Enqueue(e.data);

            // The file does not exist yet, so only the initial notification can deliver its (empty) content.
            ConfigMonitor.AddConfigMonitor("monitor-test.json", removedHandler);
            // No wait comes before this check, so the initial call must happen inside
            // AddConfigMonitor itself.
            Assert.Equal(new[] { "" }, removed);

            File.WriteAllText(file, "v2");
            Assert.True(Retry.RetryUntilSuccessOrTimeout(() => removed.Contains("v2"), TimeSpan.FromMilliseconds(20), TimeSpan.FromSeconds(5)));
            // A handler added later receives the current content "v2" at once, not only changes
            // after it.
            ConfigMonitor.AddConfigMonitor("monitor-test.json", keptHandler);
            Assert.Contains("v2", kept);

            ConfigMonitor.RemoveConfigMonitor("monitor-test.json", removedHandler);
            File.WriteAllText(file, "v3");
            Assert.True(Retry.RetryUntilSuccessOrTimeout(() => kept.Contains("v3"), TimeSpan.FromMilliseconds(20), TimeSpan.FromSeconds(5)));
            // This runs only after the kept handler has seen "v3", so the change has already been
            // delivered and the removed handler truly missed it.
            Assert.DoesNotContain("v3", removed);
            ConfigMonitor.RemoveConfigMonitor("monitor-test.json", keptHandler);

            // Clients register from several threads at once; each still gets its initial content.
            var initial = new ConcurrentQueue<string>();
            // 20000 distinct files are registered in parallel. The count must be exact, so no
            // initial notification may be lost or doubled under contention.
            Parallel.For(0, 20000, i => ConfigMonitor.AddConfigMonitor($"parallel-{i}.json", (sender, e) => initial.Enqueue(e.data)));
            Assert.Equal(20000, initial.Count);
        }
    }
}
