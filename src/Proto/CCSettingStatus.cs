/*
 * Five optional flags, three tutorial flags plus Sound and Notification, numbered 1 to 5. Every
 * getter returns false when its flag is unset, so a message built with no setters reads as all
 * off.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCSettingStatus : GeneratedMessage<CCSettingStatus, CCSettingStatus.Builder>
    {
        /// <summary>
        /// The fields are bool? rather than bool so the wire form can omit a flag, but through the
        /// getters an omitted flag and an explicit false cannot be told apart.
        /// </summary>
        [ProtoMember(1)] bool? tutorialStrick_;
        [ProtoMember(2)] bool? tutorialMatch_;
        [ProtoMember(3)] bool? tutorialOpenBox_;
        [ProtoMember(4)] bool? sound_;
        [ProtoMember(5)] bool? notification_;

        public bool TutorialStrick { get { return tutorialStrick_ ?? false; } }
        public bool TutorialMatch { get { return tutorialMatch_ ?? false; } }
        public bool TutorialOpenBox { get { return tutorialOpenBox_ ?? false; } }
        public bool Sound { get { return sound_ ?? false; } }
        public bool Notification { get { return notification_ ?? false; } }

        public sealed class Builder : GeneratedBuilder<CCSettingStatus, Builder>
        {
            public Builder SetTutorialStrick(bool v) { M.tutorialStrick_ = v; return this; }
            public Builder SetTutorialMatch(bool v) { M.tutorialMatch_ = v; return this; }
            public Builder SetTutorialOpenBox(bool v) { M.tutorialOpenBox_ = v; return this; }
            public Builder SetSound(bool v) { M.sound_ = v; return this; }
            public Builder SetNotification(bool v) { M.notification_ = v; return this; }
        }
    }
}
