namespace DevExpress.Xpf.DemoBase.DemoData {
    /// <summary>
    /// Handler signature for events that carry DemoCenterInfoEventArgs.
    /// </summary>
    public delegate void DemoCenterInfoEventHandler(object sender, DemoCenterInfoEventArgs e);
}
