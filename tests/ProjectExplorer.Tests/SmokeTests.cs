using Xunit;
public class SmokeTests { [Fact] public void Locked() { Assert.False(FileUtilities.IsFileLocked(new System.IO.FileInfo("/nonexistent"))); } }
