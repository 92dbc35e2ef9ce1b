using UnityEngine;

/// <summary>
/// ResourceManager for the battle's agents: an agent's model and its voice and skill sounds.
/// </summary>
public partial class ResourceManager
{
    // a battle agent's model: card 0 is the team's base
    public static void LoadModel(int modelID, AgentUnity agent)
    {
        // ModelBundle turns 0 into the base model's bundle. The agent gets a model only when the
        // load succeeded.
        Transform model = LoadModel(ModelBundle(modelID), agent, null);
        if (model != null)
        {
            agent.SetModel(model);
        }
    }

    // the agent's voice: the VO sound bundle of its card's model
    public static void LoadSFX(AgentUnity agent, ResType type)
    {
        int modelID = DataManager.Instance.CardData[agent.Agent.cardId].ModelID;
        // A model with no ModelClientData row leaves the agent without a voice set and takes no
        // bundle reference.
        if (!DataManager.Instance.ModelClientData.ContainsKey(modelID))
        {
            return;
        }
        string bundle = DataManager.Instance.ModelClientData[modelID].VOSoundBundle;
        agent.VOSound = new SoundSet(bundle);
        // Counted against the agent, so the voice bundle stays loaded while the agent holds it.
        agent.AddRef(bundle, type);
    }

    // the sounds of a skill (skill id / 1000), from the skill's bundle
    public static void LoadSFXSkill(int skillGroup, AgentUnity agent)
    {
        // Each group loads once per agent. The first skill whose id / 1000 equals the group
        // supplies the bundle; for example, skill 12003 falls in group 12. When no skill matches,
        // nothing is added and a later call searches again.
        if (agent.SkillSound.ContainsKey(skillGroup))
        {
            return;
        }
        foreach (SkillData skill in DataManager.Instance.SkillData.Values)
        {
            if (skill.Id / 1000 == skillGroup)
            {
                agent.SkillSound.Add(skillGroup, new SoundSet(skill.BundleName));
                agent.AddRef(skill.BundleName, ResType.eSFX);
                return;
            }
        }
    }
}
