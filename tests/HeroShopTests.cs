using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeroShopTests
{
	[Fact]
	public void Explore()
	{
		using (Session s = new Session())
		{
			s.EnterMap();
			s.Run("tap UI Root/M_Alarm(Clone)/Close", "tap UI Root/World Map/Button - HERO");
			System.IO.File.WriteAllText("/tmp/hv/out.txt", Player.Show(""));
		}
	}
}
