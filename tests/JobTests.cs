using UnityEngine;
using Xunit;

public class JobTests {
	[Fact]
	public void CamOffsetEasesCameraTowardItsTarget() {
		GameObject.scene.Clear();
		GameObject cam = new GameObject("Camera");
		cam.AddComponent<HomeSwitch>();
		cam.SendMessage("SetCamOffset", "1.0");
		cam.SendMessage("LateUpdate");
		Assert.Equal(0.2, cam.transform.position.x, 4);
		for (int i = 0; i < 200; i++)
			cam.SendMessage("LateUpdate");
		Assert.Equal(2.0, cam.transform.position.x, 4);
	}
}
