/*
 * Answers questions about installed programs by reading registry values under the local machine
 * hive: whether an engine default is set, which programs have the "pn" value under their key, and
 * whether a program has started before. The first three queries swallow exceptions and answer
 * negatively.
 */
using System;
using System.Collections.Generic;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;
using System.Runtime.CompilerServices;

namespace AlnoZa.AppFx
{
  public static class Helper
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool isEngineFullFeatured()
    {
      try
      {
        string defaultEngine = Regedit.ReadString(true, "SOFTWARE" + Programs.ToolID.AlnoZaEngine.ToString(), "DefaultEngine", "");
        // A missing or empty value counts as not full featured.
        return !string.IsNullOrEmpty(defaultEngine);
      }
      catch (Exception)
      {
      }
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool isNewSubscriptionSupportedByProgram(Programs.ID id)
    {
      try
      {
        Regedit regedit = new Regedit(Regedit.HKEY.LOCAL_MACHINE, Programs.GetRegKey(id), false);
        regedit.Open(false);
        // Only the value's presence is checked, not its content.
        return regedit.IsValueExists(Defs.PN.pn.ToString());
      }
      catch
      {
        return false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IList<Programs.ID> getOldSubscriptionSupportedProgramms()
    {
      IList<Programs.ID> programIds = new List<Programs.ID>();
      try
      {
        Regedit regedit = new Regedit(Regedit.HKEY.LOCAL_MACHINE, Programs.BRARENIA_REG_ROOT, false);
        regedit.Open(false);
        foreach (string subkeyName in regedit.GetSubkeyNames())
        {
          Programs.ID programId = Programs.GetProgramID(subkeyName);
          // IDs that map to -1 or Unknown are skipped. Only programs lacking the pn value are
          // added.
          if ((int) programId != -1 && programId != Programs.ID.Unknown && !Helper.isNewSubscriptionSupportedByProgram(programId))
            programIds.Add(programId);
        }
      }
      catch
      {
      }
      // If enumeration throws midway, the programs collected before the failure are still
      // returned.
      return programIds;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool isFirstStart(Programs.ID appId)
    {
      long num = Regedit.ReadValue(Regedit.HKEY.LOCAL_MACHINE, Programs.GetRegKey(appId), Defs.PN.pn.ToString(), 0L);
      // A missing value reads as the default 0, so it counts as a first start, as does any
      // negative value.
      return num <= 0L;
    }
  }
}
