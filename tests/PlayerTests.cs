using UnityEngine;
using Xunit;
using static Game;

public class PlayerTests
{
    [Fact]
    public void HoldingWMovesThePlayerAlongZ()
    {
        Load("GGJ17");
        Run(60, KeyCode.W);
        Vector3 p = Find("Player").transform.position;
        Assert.InRange(p.z, 15.5f, 17f);
        Assert.Equal(0, p.x, 3);
    }
}
