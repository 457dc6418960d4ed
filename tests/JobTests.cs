using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void LevelEnd()
	{
		Start(saved: "destroyer=2");
		Do("click nivel2");
		PopUntil(() => Score.mostrandoScore);
		Do("wait 6");
		Assert.Equal("Nivel 2 concluido!", Label("nivelB"));
	}
}
