using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void ExpiringObjectGoesAfterItsTime()
	{
		Engine.levels["Effect"] = () => new GameObject("Effect").AddComponent<ExpiringObject>().particle_time = 1;
		Engine.Start("Effect");
		Engine.Run(0.9f);
		Assert.NotNull(GameObject.Find("Effect"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Effect"));
	}
}
