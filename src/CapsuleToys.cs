/*
 * Static holders for the capsule-toy cost settings and the bronze, easy silver, hard silver and
 * gold prize pools; BuildGameConfigurations fills them and CapsuleToysManager draws from them.
 */
using System.Collections.Generic;

public class CapsuleToys
{
	public static CapsuleToysConfigureData capsuleToysConfigureData = new CapsuleToysConfigureData();
	public static List<CapsuleToysData> bronzeEggList = new List<CapsuleToysData>();
	public static List<CapsuleToysData> silverEggEasyList = new List<CapsuleToysData>();
	public static List<CapsuleToysData> silverEggHardList = new List<CapsuleToysData>();
	public static List<CapsuleToysData> goldEggList = new List<CapsuleToysData>();
}
