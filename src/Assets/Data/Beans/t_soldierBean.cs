/**
 * t_soldierBean.cs
 * 
 * desc: 士兵配置
 * 
 */

using UnityEngine;

using Data;

namespace Data.Beans {
	/**
	 * 士兵配置
	 * 
	 * 
	 **/
	public class t_soldierBean {
		/// <summary>
		/// Each field holds one column of a binary row filled by LoadData. No range checks are done
		/// here, so zero or negative ints are stored as read.
		/// </summary>
		private int m_t_id;//t_id 
		private int m_arms;//兵种1近战 2远程 3防御
		private string m_name;//名称
		private int m_grade;//兵级
		private int m_level;//所需基地等级
		private int m_titanium;//训练消耗钛
		private int m_H2;//训练消耗H2
		private int m_water;//维持消耗的水
		private int m_waterCost;//情势状态下消耗的水
		private int m_cash;//建造消耗粉钻
		private int m_time;//训练速度
		private int m_upgradeCash;//升级消耗的粉钻
		private int m_upgradeBlueprint;//升级消耗的资料
		private int m_upgradeTime;//升级所需时间
		private int m_rate;//攻击间隔
		private int m_hp;//生命
		private int m_range;//攻击范围或警戒范围
		private int m_speed;//行走速度
		private string m_desc;//描述
		private string m_control;//操作方式
		private string m_characteristics;//特性
		private int m_attack1Eft;//攻击1音效
		private int m_bulletEft;//子弹音效
		private int m_idleEft;//待机音效
		private int m_walkEft;//行走音效
		private int m_dieEft;//死亡音效
		private int m_rollX_UI;//X轴旋转 UI专用:配表人员无需填写
		private int m_rollY_UI;//Y轴旋转 UI专用:配表人员无需填写
		private int m_rollZ_UI;//Z轴旋转 UI专用:配表人员无需填写

		/** 默认构造函数 */
		public t_soldierBean(){
		}

		/** 字段t_id: t_id. */
		public int t_id {
			get{ return m_t_id; }
			set{ m_t_id = value; }
		}

		/** 字段arms: 兵种1近战 2远程 3防御. */
		public int arms {
			get{ return m_arms; }
			set{ m_arms = value; }
		}

		/** 字段name: 名称. */
		public string name {
			// Text that parses as an int is used as a language-table key. For example, "1203"
			// returns the text for 1203. Non-numeric text is returned unchanged. Null fails
			// TryParse and comes back as null.
			get{ 
				int tmp;
				bool b = int.TryParse(m_name, out tmp);
				if(b) {
					string tmp_str = BeanFactory.getLanguageContent(tmp);
					// An empty lookup result falls back to the stored value, so the numeric key is
					// shown rather than blank text.
					if(tmp_str == string.Empty) {
						return m_name;
					} else {
						return tmp_str;
					}
				} else {
					return m_name;
				}
			}
			// Stores the raw value only. The language lookup runs on every read, not once here.
			set{ m_name = value; }
		}

		/** 字段grade: 兵级. */
		public int grade {
			get{ return m_grade; }
			set{ m_grade = value; }
		}

		/** 字段level: 所需基地等级. */
		public int level {
			get{ return m_level; }
			set{ m_level = value; }
		}

		/** 字段titanium: 训练消耗钛. */
		public int titanium {
			get{ return m_titanium; }
			set{ m_titanium = value; }
		}

		/** 字段H2: 训练消耗H2. */
		public int H2 {
			get{ return m_H2; }
			set{ m_H2 = value; }
		}

		/** 字段water: 维持消耗水. */
		public int water {
			get{ return m_water; }
			set{ m_water = value; }
		}

		/** 字段waterCost: 情势状态下消耗的水. */
		public int waterCost {
			get{ return m_waterCost; }
			set{ m_waterCost = value; }
		}

		/** 字段cash: 建造消耗. */
		public int cash {
			get{ return m_cash; }
			set{ m_cash = value; }
		}

		/** 字段time: 训练速度. */
		public int time {
			get{ return m_time; }
			set{ m_time = value; }
		}

		/** 字段upgradeCash: 升级消耗的钻石. */
		public int upgradeCash {
			get{ return m_upgradeCash; }
			set{ m_upgradeCash = value; }
		}

		/** 字段upgradeBlueprint: 升级消耗的资料. */
		public int upgradeBlueprint {
			get{ return m_upgradeBlueprint; }
			set{ m_upgradeBlueprint = value; }
		}

		/** 字段upgradeTime: 升级所需时间. */
		public int upgradeTime {
			get{ return m_upgradeTime; }
			set{ m_upgradeTime = value; }
		}

		/** 字段attack: 攻击力. */
		public string attack {
			// attack, armor and siege are kept as raw strings, with no parsing and no language
			// lookup.
			get; set;
		}

		/** 字段armor: 护甲. */
		public string armor {
			get; set;
		}

		/** 字段rate: 攻击间隔. */
		public int rate {
			get{ return m_rate; }
			set{ m_rate = value; }
		}

		/** 字段siege: 攻城/坦克伤害. */
		public string siege {
			get; set;
		}

		/** 字段hp: 生命. */
		public int hp {
			get{ return m_hp; }
			set{ m_hp = value; }
		}

		/** 字段range: 攻击范围或侦查范围. */
		public int range {
			get{ return m_range; }
			set{ m_range = value; }
		}

		/** 字段speed: 行走速度. */
		public int speed {
			get{ return m_speed; }
			set{ m_speed = value; }
		}

		/** 字段desc: 描述. */
		public string desc {
			// Same rule as name: numeric text is a language key, and the raw text is returned when
			// the lookup is empty.
			get{ 
				int tmp;
				bool b = int.TryParse(m_desc, out tmp);
				if(b) {
					string tmp_str = BeanFactory.getLanguageContent(tmp);
					if(tmp_str == string.Empty) {
						return m_desc;
					} else {
						return tmp_str;
					}
				} else {
					return m_desc;
				}
			}
			set{ m_desc = value; }
		}

		/** 字段control: 操作方式. */
		public string control {
			// Same language-key rule as name and desc.
			get{ 
				int tmp;
				bool b = int.TryParse(m_control, out tmp);
				if(b) {
					string tmp_str = BeanFactory.getLanguageContent(tmp);
					if(tmp_str == string.Empty) {
						return m_control;
					} else {
						return tmp_str;
					}
				} else {
					return m_control;
				}
			}
			set{ m_control = value; }
		}

		/** 字段characteristics: 特性. */
		public string characteristics {
			// Same language-key rule as name and desc.
			get{ 
				int tmp;
				bool b = int.TryParse(m_characteristics, out tmp);
				if(b) {
					string tmp_str = BeanFactory.getLanguageContent(tmp);
					if(tmp_str == string.Empty) {
						return m_characteristics;
					} else {
						return tmp_str;
					}
				} else {
					return m_characteristics;
				}
			}
			set{ m_characteristics = value; }
		}

		/** 字段model: 模型路径. */
		public string model {
			get; set;
		}

		/** 字段picture: 图标路径. */
		public string picture {
			get; set;
		}

		/** 字段attack1Eft: 攻击1音效. */
		public int attack1Eft {
			get{ return m_attack1Eft; }
			set{ m_attack1Eft = value; }
		}

		/** 字段bulletEft: 子弹音效. */
		public int bulletEft {
			get{ return m_bulletEft; }
			set{ m_bulletEft = value; }
		}

		/** 字段idleEft: 待机音效. */
		public int idleEft {
			get{ return m_idleEft; }
			set{ m_idleEft = value; }
		}

		/** 字段walkEft: 行走音效. */
		public int walkEft {
			get{ return m_walkEft; }
			set{ m_walkEft = value; }
		}

		/** 字段dieEft: 死亡音效. */
		public int dieEft {
			get{ return m_dieEft; }
			set{ m_dieEft = value; }
		}

		/** 字段attackSound: 物攻音效. */
		public string attackSound {
			get; set;
		}

		/** 字段dieSound: 死亡音. */
		public string dieSound {
			get; set;
		}

		/** 字段icon: 图标. */
		public string icon {
			get; set;
		}

		/** 字段scaleX_UI: X轴缩放比例 UI专用:配表人员无需填写. */
		public string scaleX_UI {
			get; set;
		}

		/** 字段scaleY_UI: Y轴缩放比例 UI专用:配表人员无需填写. */
		public string scaleY_UI {
			get; set;
		}

		/** 字段scaleZ_UI: Z轴缩放比例 UI专用:配表人员无需填写. */
		public string scaleZ_UI {
			get; set;
		}

		/** 字段offsetX_UI: X轴偏移值 UI专用:配表人员无需填写. */
		public string offsetX_UI {
			get; set;
		}

		/** 字段offsetY_UI: Y轴偏移值 UI专用:配表人员无需填写. */
		public string offsetY_UI {
			get; set;
		}

		/** 字段offsetZ_UI: Z轴偏移值 UI专用:配表人员无需填写. */
		public string offsetZ_UI {
			get; set;
		}

		/** 字段rollX_UI: X轴旋转 UI专用:配表人员无需填写. */
		public int rollX_UI {
			get{ return m_rollX_UI; }
			set{ m_rollX_UI = value; }
		}

		/** 字段rollY_UI: Y轴旋转 UI专用:配表人员无需填写. */
		public int rollY_UI {
			get{ return m_rollY_UI; }
			set{ m_rollY_UI = value; }
		}

		/** 字段rollZ_UI: Z轴旋转 UI专用:配表人员无需填写. */
		public int rollZ_UI {
			get{ return m_rollZ_UI; }
			set{ m_rollZ_UI = value; }
		}
		

		/// <summary>
		/// Reads one row in a fixed column order. The order and each ReadInt/ReadUTF choice must
		/// match the exported file exactly, because one mismatch shifts every later field and every
		/// following row. A null stream reads nothing and leaves the fields unchanged.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if (dis != null) {
				m_t_id = dis.ReadInt();//t_id 
				m_arms = dis.ReadInt();//兵种1近战 2远程 3防御
				// The setter only stores the raw text; translation happens later in the getter.
				name = dis.ReadUTF();//名称
				m_grade = dis.ReadInt();//兵级
				m_level = dis.ReadInt();//所需等级
				m_titanium = dis.ReadInt();//训练消耗钛
				m_H2 = dis.ReadInt();//训练消耗H2
				m_water = dis.ReadInt();//维持消耗水
				m_waterCost = dis.ReadInt();//情势状态下消耗的水
				m_cash = dis.ReadInt();//建造消耗粉钻
				m_time = dis.ReadInt();//训练速度
				m_upgradeCash = dis.ReadInt();//升级消耗的粉钻
				m_upgradeBlueprint = dis.ReadInt();//升级消耗的资料
				m_upgradeTime = dis.ReadInt();//升级所需时间
				// These three columns are strings although their neighbours are ints, so their
				// read type must not change.
				attack = dis.ReadUTF();//攻击力
				armor = dis.ReadUTF();//护甲
				m_rate = dis.ReadInt();//攻击间隔
				siege = dis.ReadUTF();//攻城/坦克伤害
				m_hp = dis.ReadInt();//生命
				m_range = dis.ReadInt();//攻击范围或侦查范围
				m_speed = dis.ReadInt();//行走速度
				desc = dis.ReadUTF();//描述
				control = dis.ReadUTF();//操作方式
				characteristics = dis.ReadUTF();//特性
				model = dis.ReadUTF();//模型路径
				picture = dis.ReadUTF();//图标路径
				m_attack1Eft = dis.ReadInt();//攻击1音效
				m_bulletEft = dis.ReadInt();//子弹音效
				m_idleEft = dis.ReadInt();//待机音效
				m_walkEft = dis.ReadInt();//行走音效
				m_dieEft = dis.ReadInt();//死亡音效
				attackSound = dis.ReadUTF();//物攻音效
				dieSound = dis.ReadUTF();//死亡音
				icon = dis.ReadUTF();//图标
				// The UI-only scale, offset and roll columns are still present in every row and
				// must keep their place in the read order.
				scaleX_UI = dis.ReadUTF();//X轴缩放比例 UI专用:配表人员无需填写
				scaleY_UI = dis.ReadUTF();//Y轴缩放比例 UI专用:配表人员无需填写
				scaleZ_UI = dis.ReadUTF();//Z轴缩放比例 UI专用:配表人员无需填写
				offsetX_UI = dis.ReadUTF();//X轴偏移值 UI专用:配表人员无需填写
				offsetY_UI = dis.ReadUTF();//Y轴偏移值 UI专用:配表人员无需填写
				offsetZ_UI = dis.ReadUTF();//Z轴偏移值 UI专用:配表人员无需填写
				m_rollX_UI = dis.ReadInt();//X轴旋转 UI专用:配表人员无需填写
				m_rollY_UI = dis.ReadInt();//Y轴旋转 UI专用:配表人员无需填写
				m_rollZ_UI = dis.ReadInt();//Z轴旋转 UI专用:配表人员无需填写
			}
		}
	}
}
