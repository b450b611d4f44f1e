/*
 * A ten-switch padlock. Each tap flips the tapped Switch and re-checks every "Numbers" child
 * against correctNumbers. When all match, it marks this gimmick finished and releases three item
 * slots.
 */
using UnityEngine;

/// <summary>
/// Gimmick_Padlock with password.
/// </summary>
public class Gimmick_PadlockWithPassword : GimmickController_Base {

    /// <summary>
    /// Pads to three digits, so number 7 gives the child name "Number_007".
    /// </summary>
    private const string CORRECT_NUMBER_NAME_FORMAT = "Number_{0:000}";

    public int[] correctNumbers;
    private LockNumber[] mLockNumbers;

    /// <summary>
    /// The lock number.
    /// </summary>
    [System.Serializable]
    private class LockNumber {
        public int number;
        public bool correct;
    }

    /// <summary>
    /// Ons the button action handler.
    /// </summary>
    /// <param name="iTapBehaviour">I tap behaviour.</param>
    public override void OnButtonActionHandler(TapBehaviour iTapBehaviour) {
       // Taps on objects without a Switch are ignored.
       Switch lSwitch = iTapBehaviour.GetComponent<Switch>();

        if (!lSwitch) return;

        lSwitch.reverseSwitch();

        lockCheck();

    }

    /// <summary>
    /// Locks the check.
    /// </summary>
    private void lockCheck() {
        // Every switch must match, those listed being on and the rest off.
        if (checkAnswer()) {
            Gimmicks.GetInstance().GetGimmick(id).setFinish(true);
            releaseItemslot("PhotoParts_Right");
            releaseItemslot("PhotoParts_Left");
            releaseItemslot("PhotoFrame");
        }
    }

    /// <summary>
    /// Raises the awake event.
    /// </summary>
    protected override void Awake() {
        base.Awake();
 
        setupLockNumbers();
    }

    private bool checkAnswer() {
        // Example: with correctNumbers {3,5}, Number_003 and Number_005 must be on and Number_004
        // off.
        foreach (LockNumber lNumber in mLockNumbers) {
            string lName = string.Format(CORRECT_NUMBER_NAME_FORMAT, lNumber.number);
            Transform lParent = transform.Find("Numbers");
            Switch lSwitch = lParent.FindChild(lName).GetComponent<Switch>();

            if (lNumber.correct != lSwitch.isSwitch()) {
                return false;
            }
        }
        return true;
    }

    private void setupLockNumbers() {
        // Fixed at ten entries for digits 0 to 9, so listed values outside that range never match.
        mLockNumbers = new LockNumber[10];

        for (int i = 0; i<mLockNumbers.Length; i++) {
            LockNumber lLockNumber = new LockNumber();
            lLockNumber.number = i;
            lLockNumber.correct = isCorrectNumber(i);

            mLockNumbers[i] = lLockNumber;
        }
    }

    private bool isCorrectNumber(int iNumber) {
        // Duplicates change nothing; an empty array means every switch must be off.
        foreach (int lCorrectNumber in correctNumbers) {
            if (lCorrectNumber == iNumber) {
                return true;
            }
        }
        return false;
    }
}
