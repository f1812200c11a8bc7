using System.Windows;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public enum LaunchType {
        Switch, RunDemo, OpenCsSolution, OpenVbSolution
    }

    /// <summary>
    /// Handler signature for events that carry LaunchEventArgs.
    /// </summary>
    public delegate void LaunchEventHandler(object sender, LaunchEventArgs e);
}
