/*
 * Adds a read-only LaunchType, fixed at construction, to the info-carrying event arguments, so a
 * handler learns both which entry to act on and which of the four launch kinds is requested.
 */
using System.Windows;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public enum LaunchType {
        Switch, RunDemo, OpenCsSolution, OpenVbSolution
    }

    public delegate void LaunchEventHandler(object sender, LaunchEventArgs e);

    public class LaunchEventArgs : DemoCenterInfoEventArgs {
        LaunchType launchType;

        public LaunchEventArgs(LaunchType launchType, DemoCenterInfo info) : base(info) {
            this.launchType = launchType;
        }

        public LaunchType LaunchType {
            get { return launchType; }
        }
    }
}
