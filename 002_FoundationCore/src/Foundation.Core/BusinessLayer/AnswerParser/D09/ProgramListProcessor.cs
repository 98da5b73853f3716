/*
 * Combines a left and a right list of Program settings into one list and reports the outcome as an
 * EnumConfigFileMergeStatus. MergeProgramList handles the empty cases first. It then checks that
 * both lists have the same length and pairs programs by position, handing each pair to
 * GetMergedProgram. GetMergedProgram builds a fresh Program by AND-ing, OR-ing, or taking the
 * larger or smaller of each setting. The first pair that cannot be merged stops the whole merge,
 * and its status is returned.
 */
#region Namespace Inclusions
using System.Collections.Generic;
using System.Linq;

using Foundation.Core.BusinessLayer.DataStructures;
#endregion Namespace Inclusions

namespace Foundation.Core.BusinessLayer.AnswerParser.D09
{
  public class ProgramListProcessor
  {
    public ProgramListProcessor()
    {
    }

    /// <summary>
    /// Returns NoProgramsFound when both sides are null or empty. When only one side has programs,
    /// it hands back that side unchanged. Otherwise it merges pairwise. mergedProgramList is never
    /// null on return, but after a failed pairwise merge it holds only the programs merged before
    /// the failing index.
    /// </summary>
    public EnumConfigFileMergeStatus MergeProgramList(IList<Program> leftProgramList, IList<Program> rightProgramList, out IList<Program> mergedProgramList)
    {
      // Assigned first so that every early return leaves the out parameter as a non-null list.
      mergedProgramList = new List<Program>();

      if (leftProgramList == null || leftProgramList.Count == 0)
      {
        if (rightProgramList == null || rightProgramList.Count == 0)
        {
          return EnumConfigFileMergeStatus.NoProgramsFound;
        }
      }

      if (leftProgramList == null || leftProgramList.Count == 0)
      {
        if (rightProgramList != null && rightProgramList.Count != 0)
        {
          // The caller gets the right list object itself, not a copy. Its programs keep their own
          // Id values and never pass through GetMergedProgram's fixed defaults.
          mergedProgramList = rightProgramList;
          return EnumConfigFileMergeStatus.ConfigMergeSuccess;
        }
      }

      if (rightProgramList == null || rightProgramList.Count == 0)
      {
        if (leftProgramList != null && leftProgramList.Count != 0)
        {
          mergedProgramList = leftProgramList;
          return EnumConfigFileMergeStatus.ConfigMergeSuccess;
        }
      }

      // Reached only when both lists are non-empty. Programs are paired strictly by position, so
      // lists of, say, 4 and 5 entries fail here before any program is merged.
      if (leftProgramList.Count != rightProgramList.Count)
      {
        return EnumConfigFileMergeStatus.ProgramCountMismatch;
      }

      for (int programIndex = 0; programIndex < leftProgramList.Count; programIndex++)
      {
        Program leftProgram = leftProgramList[programIndex];
        Program rightProgram = rightProgramList[programIndex];
        Program mergedProgram;

        EnumConfigFileMergeStatus mergeProgramsStatus = GetMergedProgram(leftProgram, rightProgram, out mergedProgram);

        // Stops at the first pair that cannot be merged, such as one side active and the other
        // inactive, and returns that pair's status.
        if (EnumConfigFileMergeStatus.ConfigMergeSuccess != mergeProgramsStatus)
        {
          return mergeProgramsStatus;
        }

        // Renumbers both identifiers to the slot index, so the merged list runs 0, 1, 2 and so on,
        // whatever ids the inputs carried.
        mergedProgram.Id = mergedProgram.ProgramID = programIndex;
        mergedProgramList.Add(mergedProgram);
      }

      return EnumConfigFileMergeStatus.ConfigMergeSuccess;
    }

    /// <summary>
    /// Builds a new Program rather than editing either input; the two inputs are only read.
    /// </summary>
    private EnumConfigFileMergeStatus GetMergedProgram(Program leftProgram, Program rightProgram, out Program mergedProgram)
    {
      mergedProgram = new Program();

      // Active state must agree on both sides. On a mismatch the fresh mergedProgram is left
      // unused, because MergeProgramList returns this status without adding it.
      if (leftProgram.IsActive != rightProgram.IsActive)
      {
        return EnumConfigFileMergeStatus.ProgramActiveMismatch;
      }

      mergedProgram.IsActive = leftProgram.IsActive;

      // Selectable, external audio input and RcuMlx use AND: the merged program has the feature
      // only if both sides have it.
      if (leftProgram.IsSelectable == false || rightProgram.IsSelectable == false)
      {
        mergedProgram.IsSelectable = false;
      }
      else
      {
        mergedProgram.IsSelectable = true;
      }

      if (leftProgram.ExtAudioInput == false || rightProgram.ExtAudioInput == false)
      {
        mergedProgram.ExtAudioInput = false;
      }
      else
      {
        mergedProgram.ExtAudioInput = true;
      }

      if (leftProgram.RcuMlx == false || rightProgram.RcuMlx == false)
      {
        mergedProgram.RcuMlx = false;
      }
      else
      {
        mergedProgram.RcuMlx = true;
      }

      // Qr code serializer handles crosenable incorrectly. hence, these are the temporary left/right values
      mergedProgram.CrosEnabledLeft = leftProgram.CrosEnabledLeft;
      mergedProgram.CrosEnabledRight = rightProgram.CrosEnabledRight;

      // Qr code serializer handles crosvcavailable incorrectly. hence, these are the temporary left/right values
      mergedProgram.CrosVcAvailableLeft = leftProgram.CrosVcAvailableLeft;
      mergedProgram.CrosVcAvailableRight = rightProgram.CrosVcAvailableRight;

      // Control availability and the input options below use OR: the merged program offers a
      // control if either side does.
      if (leftProgram.VcAvailable || rightProgram.VcAvailable)
      {
        mergedProgram.VcAvailable = true;
      }
      else
      {
        mergedProgram.VcAvailable = false;
      }


      if (leftProgram.ScAvailable || rightProgram.ScAvailable)
      {
        mergedProgram.ScAvailable = true;
      }
      else
      {
        mergedProgram.ScAvailable = false;
      }


      // Takes the larger SoundControlShape, so left 3 and right 5 give 5. On a tie the right value
      // is used, which is the same number.
      if (leftProgram.SoundControlShape > rightProgram.SoundControlShape)
      {
        mergedProgram.SoundControlShape = leftProgram.SoundControlShape;
      }
      else
      {
        mergedProgram.SoundControlShape = rightProgram.SoundControlShape;
      }

      if (leftProgram.TinitusMaskerVcAvailable || rightProgram.TinitusMaskerVcAvailable)
      {
        mergedProgram.TinitusMaskerVcAvailable = true;
      }
      else
      {
        mergedProgram.TinitusMaskerVcAvailable = false;
      }

      // Takes the smaller ProgramNameLabel, the reverse of the shape rule: left 4 and right 2 give
      // 2, and a tie keeps the left value.
      if (leftProgram.ProgramNameLabel > rightProgram.ProgramNameLabel)
      {
        mergedProgram.ProgramNameLabel = rightProgram.ProgramNameLabel;
      }
      else
      {
        mergedProgram.ProgramNameLabel = leftProgram.ProgramNameLabel;
      }

      if (leftProgram.WlPhoneInput || rightProgram.WlPhoneInput)
      {
        mergedProgram.WlPhoneInput = true;
      }
      else
      {
        mergedProgram.WlPhoneInput = false;
      }

      if (leftProgram.HiAudioShoe || rightProgram.HiAudioShoe)
      {
        mergedProgram.HiAudioShoe = true;
      }
      else
      {
        mergedProgram.HiAudioShoe = false;
      }


      if (leftProgram.HiTelecoil || rightProgram.HiTelecoil)
      {
        mergedProgram.HiTelecoil = true;
      }
      else
      {
        mergedProgram.HiTelecoil = false;
      }


      if (leftProgram.EqEnable || rightProgram.EqEnable)
      {
        mergedProgram.EqEnable = true;
      }
      else
      {
        mergedProgram.EqEnable = false;
      }


      // These are the fields that are unused in QR config file. So, for all practical purpoes, these are redundant.
      mergedProgram.VcValueLeft = mergedProgram.VcValueRight = 7;
      mergedProgram.TinnitusValueLeft = mergedProgram.TinnitusValueRight = 7;
      mergedProgram.ScValue = 0;
      mergedProgram.CrossVcValue = 0;

      // Like QrCodeProcessor.ExtractProgramList, every merged program is marked Real, with the
      // same volume and tinnitus values of 7 and sound control value of 0 set just above.
      mergedProgram.ProgramType = ProgramType.Real;

      return EnumConfigFileMergeStatus.ConfigMergeSuccess;
    }
  }
}
