/// <summary>
/// Parses an A/B testing tag of the form app-test-segment into three codes, and falls back to empty
/// codes when the tag is null or empty. A non-empty tag with fewer than three dash-separated parts
/// makes the constructor throw TestingTagMalformedException. Any parts after the third are ignored.
/// </summary>
public class TestingTagMalformedException : System.Exception
{
    public TestingTagMalformedException()
    {
    }
}

namespace Domain.Model
{
    public class UserAbTestingTag
    {
        private const int AppCodeIndex = 0;
        private const int TestCodeIndex = 1;
        private const int SegmentCodeIndex = 2;
        private const int NumberOfCodes = 3;

        public string Tag { get; private set; }
        public string AppCode { get; private set; }
        public string TestCode { get; private set; }
        public string SegmentCode { get; private set; }

        public UserAbTestingTag() : this(string.Empty)
        {
        }

        public UserAbTestingTag(string tag)
        {
            // Null becomes the empty string first, so IsValid and Split never see a null Tag.
            Tag = tag ?? string.Empty;
            if (IsValid())
            {
                SeparateCodesFromTag();
            }
            else
            {
                DefaultInitialization();
            }
        }

        private void SeparateCodesFromTag()
        {
            // For example "app1-t2-s3-x" splits into four parts and gives AppCode app1, TestCode
            // t2 and SegmentCode s3, while "app1-t2" gives two parts and throws.
            string[] arrayOfCodes = Tag.Split('-');
            if (arrayOfCodes.Length < NumberOfCodes)
                throw new TestingTagMalformedException();

            AppCode = arrayOfCodes[AppCodeIndex];
            TestCode = arrayOfCodes[TestCodeIndex];
            SegmentCode = arrayOfCodes[SegmentCodeIndex];
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(Tag);
        }

        public void DefaultInitialization()
        {
            AppCode = string.Empty;
            TestCode = string.Empty;
            SegmentCode = string.Empty;
        }
    }
}
