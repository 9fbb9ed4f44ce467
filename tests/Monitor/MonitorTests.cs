using Xunit;

// The programs keep their state in statics (GlobalParam's instance, the player's engine), so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
