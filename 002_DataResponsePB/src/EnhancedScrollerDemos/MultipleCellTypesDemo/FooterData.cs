using UnityEngine;

namespace EnhancedScrollerDemos.MultipleCellTypesDemo
{
	//每个Footer Cell的数据。Footer Cell的数据没有实质内容。
	public class FooterData : Data
	{
	}
}
