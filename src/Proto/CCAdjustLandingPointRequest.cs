/*
 * Describes a landing-point adjustment with four optional fields: a timestamp, a landing position,
 * a camera position and a four-component camera rotation. Every getter returns a non-null default
 * when its field is unset. Values are set only through the builder, whose setters return the
 * builder so calls can be chained.
 */
using Google.ProtocolBuffers;
using ProtoBuf;

namespace com.golf.proto
{
    [ProtoContract]
    public sealed class CCAdjustLandingPointRequest : GeneratedMessage<CCAdjustLandingPointRequest, CCAdjustLandingPointRequest.Builder>
    {
        [ProtoMember(1)] long? time_;
        [ProtoMember(2)] CCVec3FloatToLong landingPos_;
        [ProtoMember(3)] CCVec3FloatToLong cameraPos_;
        [ProtoMember(4)] CCVec4FloatToLong cameraRot_;

        public long Time { get { return time_ ?? 0; } }
        public CCVec3FloatToLong LandingPos { get { return landingPos_ ?? CCVec3FloatToLong.DefaultInstance; } }
        public CCVec3FloatToLong CameraPos { get { return cameraPos_ ?? CCVec3FloatToLong.DefaultInstance; } }
        /// <summary>
        /// The rotation uses the four-component vector type, while the two positions use the
        /// three-component type.
        /// </summary>
        public CCVec4FloatToLong CameraRot { get { return cameraRot_ ?? CCVec4FloatToLong.DefaultInstance; } }

        public sealed class Builder : GeneratedBuilder<CCAdjustLandingPointRequest, Builder>
        {
            public Builder SetTime(long v) { M.time_ = v; return this; }
            public Builder SetLandingPos(CCVec3FloatToLong v) { M.landingPos_ = v; return this; }
            public Builder SetCameraPos(CCVec3FloatToLong v) { M.cameraPos_ = v; return this; }
            public Builder SetCameraRot(CCVec4FloatToLong v) { M.cameraRot_ = v; return this; }
        }
    }
}
