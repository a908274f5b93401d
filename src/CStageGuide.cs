/*
 * Holds the guide data for one stage in plain public fields: four shared display strings plus
 * three parallel sets of values for the beginner, expert and master tiers. The constructor copies
 * each of its 22 arguments into the field with the matching name, without checking any of them. A
 * field is null only when null was passed. Counts such as waves and lives are kept as strings,
 * while each tier's rule number is an int.
 */
using UnityEngine;

public class CStageGuide {

	public string flagSpriteName;
	public string forestNameText;
	public string locationNameText;
	public string stageImageSpriteName;
	
	/// <summary>
	/// These are the beginner-tier fields; the expert and master groups below repeat the same six
	/// fields in the same order.
	/// </summary>
	public string beginerWaveNum;
	public string beginerLifeNum;
	public string beginerHeroBaseNum;
	public string beginerBanName;
	public string beginerInstructionStr;
	public int beginerRuleNum;
	
	public string expertWaveNum;
	public string expertLifeNum;
	public string expertHeroBaseNum;
	public string expertBanName;
	public string expertInstructionStr;
	public int expertRuleNum;
	
	public string masterWaveNum;
	public string masterLifeNum;
	public string masterHeroBaseNum;
	public string masterBanName;
	public string masterInstructionStr;
	public int masterRuleNum;

	/// <summary>
	/// Arguments arrive in field order: the four shared strings, then the beginner, expert and
	/// master groups, each ending with its rule number. Swapping two string arguments within a tier
	/// therefore still compiles.
	/// </summary>
	public CStageGuide(string flag_sprite_name,
	                   string forest_name_text,
	                   string location_name_text,
	                   string stage_image_sprite_name,
	                   string beginer_wave_num,
	                   string beginer_life_num,
	                   string beginer_hero_base_num,
	                   string beginer_ban_name,
	                   string beginer_instruction_str,
	                   int beginer_rule_num,
	                   string expert_wave_num,
	                   string expert_life_num,
	                   string expert_hero_base_num,
	                   string expert_ban_name,
	                   string expert_instruction_str,
	                   int expert_rule_num,
	                   string master_wave_num,
	                   string master_life_num,
	                   string master_hero_base_num,
	                   string master_ban_name,
	                   string master_instruction_str,
	                   int master_rule_num) {
		
		flagSpriteName = flag_sprite_name;
		forestNameText = forest_name_text;
		locationNameText = location_name_text;
		stageImageSpriteName = stage_image_sprite_name;
		
		beginerWaveNum = beginer_wave_num;
		beginerLifeNum = beginer_life_num;
		beginerHeroBaseNum = beginer_hero_base_num;
		beginerBanName = beginer_ban_name;
		beginerInstructionStr = beginer_instruction_str;
		beginerRuleNum = beginer_rule_num;
		
		expertWaveNum = expert_wave_num;
		expertLifeNum = expert_life_num;
		expertHeroBaseNum = expert_hero_base_num;
		expertBanName = expert_ban_name;
		expertInstructionStr = expert_instruction_str;
		expertRuleNum = expert_rule_num;
		
		masterWaveNum = master_wave_num;
		masterLifeNum = master_life_num;
		masterHeroBaseNum = master_hero_base_num;
		masterBanName = master_ban_name;
		masterInstructionStr = master_instruction_str;
		masterRuleNum = master_rule_num;
		
	}
}
