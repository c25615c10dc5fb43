using System.Windows.Controls;

namespace GarvoLio.AmyuniMaintenance
{
    /// <summary>
    /// The tool's log. Unconfigured it writes nothing; the debug window routes it into its TextBlock.
    /// </summary>
    internal static class Logging
    {
        internal static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("GarvoLio.AmyuniMaintenance");

        internal static void Configure(TextBlock target)
        {
            var appender = new log4net.Appender.TextWriterAppender
            {
                Writer = new XamlWriter(target),
                Layout = new log4net.Layout.PatternLayout("%message%newline"),
                ImmediateFlush = true
            };
            appender.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(appender);
        }
    }
}
