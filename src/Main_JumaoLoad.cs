using UnityEngine;

public partial class Main_Jumao
{
	public void initNewMao(int mao, int style, bool 拟态)
	{
	}
}
