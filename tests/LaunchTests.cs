/*
 * Two tests drive whole launches through the Play base. One tries three VIP buy dates against the
 * stored flag and the badge. The other moves the last login back a day and relaunches to see which
 * free role and pet get picked.
 */
using System;
using System.Linq;
using Xunit;

// Each launch lets a lapsed VIP go and, on a new day, rolls the free role and pet.
public class LaunchTests : Play
{
	// A date as PlayerData stores it ("2014-8-20"), days from today.
	static string Day(int days)
	{
		// AddDays carries the month and year, so Day(-1) on the first of a month gives the last
		// day of the month before; the parts are not zero-padded.
		var d = DateTime.Now.AddDays(days);
		return d.Year + "-" + d.Month + "-" + d.Day;
	}

	string FreeRoleRow()
	{
		// SingleOrDefault gives null when no role-board row carries the free mark, and throws if
		// more than one does.
		return Do("click RoleButton", "wait 1", "show").Split('\n').SingleOrDefault(l => l.Contains("<free use>"));
	}

	[Fact]
	public void VipLapsesThirtyDaysAfterTheBuyDateOrWithABuyDateAhead()
	{
		foreach (var c in new[] { Tuple.Create(-29, true), Tuple.Create(-30, false), Tuple.Create(1, false) })
		{
			Start(p => { p.m_Vip = 1; p.m_BuyVipDate = Day(c.Item1); });
			var shown = Do("show");
			Assert.True((c.Item2 ? 1 : 0) == Player.m_Vip, "bought " + Player.m_BuyVipDate);
			Assert.Equal(c.Item2, shown.Contains("VipBadge<hao>"));
		}
	}

	[Fact]
	public void ANewDayRollsTheFreeRoleAndPetFromThoseNotOwnedAndTheSameDayKeepsThem()
	{
		Start(p => { p.AddRole(1010); p.AddRole(1011); p.AddPet(4001); p.AddPet(4002); p.m_FreeRoleID = 0; p.m_FreePetID = 0; });
		Assert.Equal(0, Player.m_FreeRoleID);
		Assert.Equal(0, Player.m_FreePetID);
		Assert.Null(FreeRoleRow());

		Player.m_LastLoginDate = Day(-1);
		Player.SaveData();
		Boot();
		Do("wait 1");
		Assert.Equal(1012, Player.m_FreeRoleID);
		Assert.Equal(4003, Player.m_FreePetID);
		Assert.Equal(Day(0), Player.m_LastLoginDate);
		Assert.Contains("<role_1012>", FreeRoleRow());
	}
}
