using UnityEngine;
using Xunit;

// One test a job, typed into the start as a player would.
public class JobTests
{
	[Fact]
	public void LogInRightGoesToTheChoiceScreen ()
	{
		Game game = Game.LoggedIn ();
		string screen = game.Show ();
		Assert.Contains ("camera ChoiceCam", screen);
		Assert.Contains ("camera GUICam", screen);
		Assert.Equal (1, Ctrl.Instance.id);
		Assert.Equal ("ANA SOUZA", Ctrl.Instance.nome);
		Assert.Equal (32, Ctrl.Instance.hash.Length);
	}
}
