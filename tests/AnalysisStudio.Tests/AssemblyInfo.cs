// The device tests share static stand-ins (USB bus, serial ptys, DDE registry): run the classes one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
