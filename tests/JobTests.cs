using Xunit;

public class JobTests
{
    [Fact]
    public void BootLoadsDataAndBeginsTheIntro()
    {
        string output = Play.Run(string.Empty);
        Assert.Contains("Loaded tiers", output);
        Assert.Contains("Loaded notes", output);
        Assert.Contains("[screen] element: IntroImage | scenes: ImageScreen | cursor: hidden", output);
    }
}
