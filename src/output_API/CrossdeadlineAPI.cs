/**
// 机体攻击玩家截止
{
    "code": 0,
    "attachment":                                   // 附件
	[
		{
			"type": "res",                               // 类型res-资源，gas-能量
			"id": "10001",                                    // 资源id
			"count": 30000,                                // 数量
		}
	],
	"objects": [...]
}
**/

public class Attachment
{
    public string type;

    public string id;

    public int count;
}
