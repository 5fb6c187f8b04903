<?xml version="1.0" encoding="utf-8"?>
<op3Dmodfile>
	<tutorials>
		<tutorial nr="1" name="Tutorial 1: Camera and landscape" filename="Tutorial1.xml"/>
		<tutorial nr="2" name="Tutorial 2: Structures and units" filename="Tutorial2.xml"/>
	</tutorials>
	<campaigns>
		<campaign colony="1" name="Eden">
			<mission nr="1" name="First Landing" filename="Eden1.xml">
				<missionbriefing description="The colony ship has reached orbit. Land the command center on the plain below, keep the colonists alive through the first night and set up food production before the stores run out." image="Briefing/eden1.png"/>
				<missionobjectives>
					<objective name="Place the command center"/>
					<objective name="Build an agridome"/>
					<objective name="Survey the landing zone"/>
				</missionobjectives>
			</mission>
		</campaign>
		<campaign colony="2" name="Plymoth">
			<mission nr="1" name="New Ground" filename="Plymoth1.xml">
				<missionbriefing description="Our lander has touched down far from the old settlement. Secure the site, get the command center running and send a surveyor out to find the ore fields we were promised." image="Briefing/plymoth1.png"/>
				<missionobjectives>
					<objective name="Place the command center"/>
					<objective name="Find an ore field"/>
				</missionobjectives>
			</mission>
		</campaign>
	</campaigns>
	<colonygames>
		<colonygame nr="1" name="Colony game 1: Open plain" filename="ColonyGame1.xml"/>
		<colonygame nr="2" name="Colony game 2: Crater valley" filename="ColonyGame2.xml"/>
	</colonygames>
	<structures>
		<structure name="CommandCenter" model="CommandCenter.tvm" sizex="3" sizez="3"/>
		<structure name="Agridome" model="Agridome.tvm" sizex="2" sizez="2"/>
	</structures>
	<units>
		<unit name="RoboSurveyor" model="RoboSurveyor.tvm" sizex="1" sizez="1"/>
		<unit name="RoboMiner" model="RoboMiner.tvm" sizex="1" sizez="1"/>
	</units>
</op3Dmodfile>
