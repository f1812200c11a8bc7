/*
 * Defines an event argument and a matching handler delegate that carry one DemoCenterInfo, set in
 * the constructor and exposed read-only.
 */
using System;

namespace DevExpress.Xpf.DemoBase.DemoData {
    public delegate void DemoCenterInfoEventHandler(object sender, DemoCenterInfoEventArgs e);

    public class DemoCenterInfoEventArgs : EventArgs {
        DemoCenterInfo info;

        public DemoCenterInfoEventArgs(DemoCenterInfo info) {
            this.info = info;
        }

        public DemoCenterInfo Info {
            get { return info; }
        }
    }
}
